// Stand-in for the Raltetec tools' DBAccess: static data access that hands on to MySqlConnector.
// The server is MariaDB in sql_mode=ORACLE; `?` markers bind by position. The connection string is
// the setting `SF` (App.config connectionStrings), or the environment variable SF_DB when set.
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;
using Raltetec.Tools.DAC.DACException;

namespace Raltetec.Tools.DAC
{
    public static class DBAccess
    {
        private static MySqlConnection txConnection;
        private static MySqlTransaction transaction;

        /// <summary>
        /// Oracle's outer-join marker in a comma join, `FROM a x, b y WHERE x.c = y.d(+) AND ...`,
        /// which MariaDB lacks: read as Oracle reads it, `FROM a x LEFT JOIN b y ON x.c = y.d WHERE ...`.
        /// </summary>
        private static readonly Regex OuterJoin = new Regex(@"FROM\s+(\S+\s+\w+)\s*,\s*(\S+\s+(\w+))\s+WHERE\s+([\w.]+\s*=\s*\3\.\w+)\(\+\)(\s+AND\b)?", RegexOptions.IgnoreCase);

        public static string ConnectionString
        {
            get
            {
                string cs = Environment.GetEnvironmentVariable("SF_DB");
                if (string.IsNullOrEmpty(cs) && ConfigurationManager.ConnectionStrings["SF"] != null)
                    cs = ConfigurationManager.ConnectionStrings["SF"].ConnectionString;
                if (string.IsNullOrEmpty(cs))
                    throw new ConfigurationErrorsException("No connection string: set connectionStrings 'SF' in App.config or SF_DB.");
                return cs;
            }
        }

        /// <summary>Opens a connection in sql_mode=ORACLE.</summary>
        public static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(ConnectionString);
            conn.Open();
            using (MySqlCommand cmd = new MySqlCommand("SET SESSION sql_mode='ORACLE'", conn))
                cmd.ExecuteNonQuery();
            return conn;
        }

        /// <summary>Starts a transaction; every call shares its connection until it ends.</summary>
        public static void BeginTransaction()
        {
            if (transaction != null)
                throw new InvalidOperationException("A transaction is already open.");
            txConnection = Open();
            transaction = txConnection.BeginTransaction();
        }

        public static void CommitTransaction()
        {
            EndTransaction(true);
        }

        public static void RollbackTransaction()
        {
            EndTransaction(false);
        }

        private static void EndTransaction(bool commit)
        {
            if (transaction == null)
                return;
            try
            {
                if (commit) transaction.Commit(); else transaction.Rollback();
            }
            finally
            {
                txConnection.Dispose();
                transaction = null;
                txConnection = null;
            }
        }

        private static T Run<T>(string sql, DACParameters parameters, Func<MySqlCommand, T> work)
        {
            MySqlConnection conn = transaction != null ? txConnection : Open();
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(OuterJoin.Replace(sql, "FROM $1 LEFT JOIN $2 ON $4 WHERE 1=1$5"), conn, transaction))
                {
                    if (parameters != null)
                    {
                        foreach (DDTek.Oracle.OracleParameter p in parameters)
                            cmd.Parameters.Add(new MySqlParameter { Value = p.Value ?? DBNull.Value });
                    }
                    return work(cmd);
                }
            }
            finally
            {
                if (transaction == null)
                    conn.Dispose();
            }
        }

        public static DataTable ExecuteDataTable(CommandType commandType, string sql)
        {
            return ExecuteDataTable(commandType, sql, null, "");
        }

        public static DataTable ExecuteDataTable(CommandType commandType, string sql, string tableName)
        {
            return ExecuteDataTable(commandType, sql, null, tableName);
        }

        public static DataTable ExecuteDataTable(CommandType commandType, string sql, DACParameters parameters, string tableName)
        {
            return Run(sql, parameters, cmd =>
            {
                DataTable table = new DataTable(tableName ?? "");
                using (MySqlDataReader reader = cmd.ExecuteReader())
                    table.Load(reader);
                return table;
            });
        }

        public static DataTable ExecuteTextDataTable(string sql, string tableName)
        {
            return ExecuteDataTable(CommandType.Text, sql, null, tableName);
        }

        public static int ExecuteNonQuery(CommandType commandType, string sql, DACParameters parameters, bool useTransaction)
        {
            return Run(sql, parameters, cmd => cmd.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(CommandType.Text, sql, null, false);
        }

        /// <summary>The first column of the first row; DACNoRecordException when no row comes back.</summary>
        public static object GetScalar(string sql, DACParameters parameters)
        {
            return Run(sql, parameters, cmd =>
            {
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                        throw new DACNoRecordException("No row: " + sql);
                    return reader.GetValue(0);
                }
            });
        }

        public static int GetInteger(string sql)
        {
            return GetInteger(sql, null);
        }

        public static int GetInteger(string sql, DACParameters parameters)
        {
            return Convert.ToInt32(GetScalar(sql, parameters));
        }

        public static decimal GetDecimal(string sql)
        {
            return Convert.ToDecimal(GetScalar(sql, null));
        }

        public static string GetString(string sql)
        {
            return Convert.ToString(GetScalar(sql, null));
        }
    }
}
