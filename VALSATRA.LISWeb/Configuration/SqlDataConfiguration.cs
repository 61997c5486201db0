using System;
using System.Data;
using System.Data.SqlClient;

namespace VALSATRA.LISWeb.Configuration
{
    public  class SqlDataConfiguration
    {
        // One connection a thread: requests that run at the same time never share one.
        [ThreadStatic]
        private static SqlConnection _connection = null;
        private static readonly object PadLock = new object();
        public static SqlConnection GetConnection()
        {
            if (_connection == null)
            {
                lock (PadLock)
                {
                    if (_connection == null)
                    {
                        _connection = new SqlConnection();
                    }
                }
            }
            try
            {
                if (_connection.State != ConnectionState.Open)
                {
                    string connectionString = $"Data Source={WebAppSettings.Hostname};Initial Catalog={WebAppSettings.database};User ID={WebAppSettings.username};Password={WebAppSettings.password}";
                    _connection.ConnectionString = connectionString;
                    _connection.Open();
                }
            }
            catch
            {
                _connection.Close();
            }
            return _connection;
        }
    }
}
