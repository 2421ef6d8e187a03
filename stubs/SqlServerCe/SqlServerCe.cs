// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which is native Windows code not
// available here. It hands the work to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Takes a connection string of the form DataSource="path"; Password="...". The password is
    /// ignored. Backslashes in the path become slashes, and a missing file fails on Open.
    /// </summary>
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder parts = new DbConnectionStringBuilder();
            parts.ConnectionString = connectionString;

            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = parts["DataSource"].ToString().Replace('\\', '/');
            sqlite.FailIfMissing = true;
            Sqlite = new SqliteConnection(sqlite.ConnectionString);
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class SqlCeParameter
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// Runs one statement on an open connection. Positional "?" parameters are bound in list
    /// order.
    /// </summary>
    public class SqlCeCommand : IDisposable
    {
        private SqlCeConnection _connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            CommandType = CommandType.Text;
            Parameters = new List<SqlCeParameter>();
            _connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public List<SqlCeParameter> Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// First column of the first row. SELECT @@IDENTITY gives the last inserted row id on
        /// this connection, as a decimal like SQL Server Compact.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
            {
                object value = command.ExecuteScalar();
                if (CommandText.Contains("@@IDENTITY"))
                    return Convert.ToDecimal(value);
                return value;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Builds the same statement for SQLite, with the T-SQL rewritten and the parameters
        /// added. A parameter whose value is null counts as not supplied and fails the statement;
        /// NULL is sent as DBNull.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(Translate(CommandText), _connection.Sqlite);
            for (int i = 0; i < Parameters.Count; i++)
            {
                if (Parameters[i].Value == null)
                    throw new InvalidOperationException("Parameter " + (i + 1) + " has no value.");
                command.Parameters.Add(new SqliteParameter { Value = Parameters[i].Value });
            }
            return command;
        }

        /// <summary>
        /// The T-SQL the callers use, rewritten for SQLite. GETDATE() is local time as
        /// 'yyyy-MM-dd HH:mm:ss', GETDATE() - n is n days earlier, and CONVERT(NCHAR(8), x, 101)
        /// is x as mm/dd/yyyy cut to 8 characters, as SQL Server does.
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"GETDATE\(\)\s*-\s*(\d+)", "datetime('now','localtime','-$1 days')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"GETDATE\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"CONVERT\(\s*NCHAR\(8\)\s*,\s*(.+?)\s*,\s*101\s*\)", "substr(strftime('%m/%d/%Y', $1),1,8)", RegexOptions.IgnoreCase);
            sql = sql.Replace("@@IDENTITY", "last_insert_rowid()");
            return sql;
        }
    }

    /// <summary>
    /// Fill opens a closed connection for the query and closes it again; an open connection is
    /// left open.
    /// </summary>
    public class SqlCeDataAdapter : IDisposable
    {
        private SqlCeConnection _connection;
        private SqlCeCommand _command;

        public SqlCeDataAdapter(string commandText, SqlCeConnection connection)
        {
            _connection = connection;
            _command = new SqlCeCommand(commandText, connection);
        }

        /// <summary>
        /// Values are read raw, because stored dates may be ISO text or a date in the local
        /// culture's format. Columns declared DATETIME come back as DateTime, integers as Int64,
        /// and NULL as DBNull.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            bool wasClosed = _connection.Sqlite.State == ConnectionState.Closed;
            if (wasClosed)
                _connection.Open();
            try
            {
                using (SqliteCommand command = _command.ToSqlite())
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    bool[] isDate = new bool[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        isDate[i] = string.Equals(reader.GetDataTypeName(i), "DATETIME", StringComparison.OrdinalIgnoreCase);
                        dataTable.Columns.Add(reader.GetName(i), isDate[i] ? typeof(DateTime) : typeof(object));
                    }

                    while (reader.Read())
                    {
                        DataRow row = dataTable.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (reader.IsDBNull(i))
                                row[i] = DBNull.Value;
                            else if (isDate[i])
                                row[i] = DateTime.Parse(reader.GetString(i));
                            else
                                row[i] = reader.GetValue(i);
                        }
                        dataTable.Rows.Add(row);
                    }
                    return dataTable.Rows.Count;
                }
            }
            finally
            {
                if (wasClosed)
                    _connection.Close();
            }
        }

        public void Dispose()
        {
            _command.Dispose();
        }
    }
}
