using System.Data;
using System.Data.SqlClient;

namespace VALSATRA.Data
{
    /// <summary>
    /// Chạy lệnh SQL trên một kết nối có sẵn
    /// </summary>
    public static class SqlDb
    {
        /// <summary>
        /// Runs the command on the given connection and fills a DataSet with every result set it
        /// returns.
        /// </summary>
        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            using (var command = new SqlCommand(commandText, connection) { CommandType = commandType })
            using (var adapter = new SqlDataAdapter(command))
            {
                command.Parameters.AddRange(commandParameters);
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
    }
}
