using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using Connect_EDU;
using SqlServerStandIn;
using Xunit;

namespace ESS_DAL.Tests
{
    // Starts the SQL Server stand-in in this process on a free loopback port and points UDB at it.
    public class StandIn : IDisposable
    {
        public StandIn()
        {
            var server = new TdsServer("127.0.0.1", 0);
            UDB.ConnectionString = $"Data Source=127.0.0.1,{server.Port};User ID=test;Password=test";
        }

        public void Dispose() => SqlConnection.ClearAllPools();

        public void Clear() => Exec("DELETE FROM SinhVien; DELETE FROM KhoanPhaiNop; DELETE FROM BienLaiThu; DELETE FROM BienLaiThuChiTiet;"
            + " DELETE FROM MucThuTuyenSinh; DELETE FROM QuaTrinhVaoRa; DELETE FROM CongNoTongHop; DELETE FROM CongNoTheoKy;"
            + " DELETE FROM ThongTinHoaDon; DELETE FROM HDDT_log;");

        // A parameterised text command: @p0, @p1, ... take the values in order.
        public static DataTable Exec(string sql, params object[] values)
        {
            using (var con = new SqlConnection(UDB.ConnectionString))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                var dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        // A table's rows as text, one "a|b|c" a row: numbers without trailing zeros, dates as yyyy-MM-dd.
        public static string[] Rows(DataTable table) => table.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray.Select(v =>
            v is DateTime d ? d.ToString("yyyy-MM-dd") : string.Format(CultureInfo.InvariantCulture, "{0:0.##}", v)))).ToArray();
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn> { }
}
