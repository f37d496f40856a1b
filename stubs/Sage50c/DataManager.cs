// Stand-in for the Sage 50c data layer (S50cData22): the providers that run SQL on the company database and format values for it.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace S50cData22
{
    public enum SqlDataTypes
    {
        String,
        Integer
    }

    /// <summary>Writes values as T-SQL literals.</summary>
    public class SQLFormatter
    {
        public string SQLValue(SqlDataTypes dataType, object value)
        {
            if (value == null || value == DBNull.Value) return SQLNull();
            switch (dataType)
            {
                case SqlDataTypes.Integer:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                default:
                    return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }

        public string SQLNumber(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        public string SQLNull() => "NULL";
    }

    /// <summary>Runs SQL on one database.</summary>
    public class DataProvider
    {
        public DataProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }

        public SQLFormatter SQLFormatter { get; } = new SQLFormatter();

        public DbConnection OpenConnection()
        {
            var connection = new SageDbConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public int Execute(string sql)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql)
        {
            var table = new DataTable();
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
            }
            return table;
        }
    }

    /// <summary>The company's providers: the main database and the offline one (the same file in this stand-in).</summary>
    public class DataManager
    {
        public DataManager(string connectionString)
        {
            MainProvider = new DataProvider(connectionString);
            OfflineProvider = MainProvider;
        }

        public DataProvider MainProvider { get; }

        public DataProvider OfflineProvider { get; set; }
    }
}
