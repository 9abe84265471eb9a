/*
 * Runs named SQL Server stored procedures, each call on its own connection made and disposed
 * within it. SelectTableSP returns the result rows in a DataTable, and ExecuteSP returns the
 * affected-row count. Both read the static ConnectionString.
 */
using System.Data;
using System.Data.SqlClient;

namespace Connect_EDU
{
    public static class UDB
    {
        // Set by the calling program; the library holds no address of its own.
        public static string ConnectionString;

        public static DataTable SelectTableSP(string sp, SqlParameter[] arrPara)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sp, con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(arrPara);
                DataTable dt = new DataTable();
                // Fill opens and closes the connection itself, which is why only ExecuteSP calls
                // Open.
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public static int ExecuteSP(string sp, SqlParameter[] arrPara)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sp, con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(arrPara);
                con.Open();
                // This is the count of rows the procedure affected, or -1 when it reports none, as
                // under SET NOCOUNT ON.
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
