/*
 * Opens a SQL Server connection from the "ConnectionString" app setting and hands it to the caller
 * already open; the caller must close it.
 */
#region using statements

using System.Configuration;
using System.Data.SqlClient;

#endregion

namespace Ag3DemoServerComponents
{
    class SqlHelper
    {
        #region CreateConnection

        public SqlConnection CreateConnection()
        {
            string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = connectionString;
            conn.Open();
            return conn;
        }

        #endregion
    }
}
