/*
 * Runs SQL against a local SQL Server Compact database whose path comes from ApplicationStorage.
 * Each method opens its own connection and closes it when done. Values are bound by position to
 * the ? placeholders in the statement.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace AWSGlacier
{
    class DB
    {
        /// <summary>
        /// Combines the database file path with a fixed password into a SqlCe connection string.
        /// Both values are wrapped in double quotes.
        /// </summary>
        string GetConnStr()  
        {
            string myPassword = "DATABASE_PASSWORD";

            string connStr =
                String.Format(
                @"DataSource=""{0}""; Password=""{1}""", ApplicationStorage.SqlCePath, myPassword );

            return connStr;
        }

        /// <summary>
        /// The adapter opens and closes the connection itself during Fill, so no explicit Open is
        /// needed here.
        /// </summary>
        public DataTable GetDataSet(string query)
        {
            using (SqlCeConnection c = new SqlCeConnection(GetConnStr()))
            {
                using (SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(query, c))
                {
                    using (DataTable dataset = new DataTable())
                    {
                        dataAdapter.Fill(dataset);

                        c.Close();
                        return dataset;
                    }
                }
            }
        }

        public void ExecuteSQL(String sql)
        {
            using (SqlCeConnection c = new SqlCeConnection(GetConnStr()))
            {
                using (SqlCeCommand command = new SqlCeCommand(sql, c))
                {
                    command.CommandType = System.Data.CommandType.Text;
                    c.Open();
                    command.ExecuteNonQuery();
                    c.Close();
                }
            }
        }

        /// <summary>
        /// Parameters are unnamed and added in array order, so Values[i] fills the i-th ? in sql. A
        /// null element is sent as DBNull.
        /// </summary>
        public void ExecuteSQL(String sql, Object[] Values)
        {
            using (SqlCeConnection c = new SqlCeConnection(GetConnStr()))
            {
                using (SqlCeCommand command = new SqlCeCommand(sql, c))
                {
                    command.CommandType = System.Data.CommandType.Text;

                    for (int i = 0; i < Values.Length; i++)
                    {
                        command.Parameters.Add(new SqlCeParameter());
                        command.Parameters[i].Value = Values[i] ?? DBNull.Value;
                    }

                    c.Open();
                    command.ExecuteNonQuery();
                    c.Close();
                }
            }
        }

        public Int32 ExecuteReturnIdentity(String sql, params Object[] Values)
        {
            Int32 id = 0;
            using (SqlCeConnection c = new SqlCeConnection(GetConnStr()))
            {
                c.Open();
                using (SqlCeCommand command = new SqlCeCommand(sql, c))
                {
                    for (int i = 0; i < Values.Length; i++)
                    {
                        command.Parameters.Add(new SqlCeParameter());
                        // Null values are sent as DBNull, as in ExecuteSQL.
                        command.Parameters[i].Value = Values[i] ?? DBNull.Value;
                    }

                    command.ExecuteNonQuery();

                    command.CommandText = "SELECT @@IDENTITY";
                    id = Convert.ToInt32((decimal)command.ExecuteScalar());
                }
            }
            return id;
        }
    }
}
