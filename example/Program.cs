// An applicant's admission-fee receipt through BienLaiThu_DAL, against a running SQL Server stand-in:
//   dotnet run --project example -- "Data Source=127.0.0.1,14330;User ID=example;Password=example"
using System.Data;
using System.Data.SqlClient;
using Connect_EDU;
using ESS_DAL.DBManager;
using ESS_Entity.Entity;

// UDB reads this static string on every call, so it has to be set before the first BienLaiThu_DAL
// call below.
UDB.ConnectionString = args[0];
// Seeds the 2026 fee rates with plain SQL: item 1 at 300000 and item 2 at 50000.
// DanhSachKhoanNopLePhi_ThiSinh later lists these beside what was paid.
using (var con = new SqlConnection(args[0]))
using (var cmd = new SqlCommand("INSERT INTO MucThuTuyenSinh VALUES (@Nam, 1, @Le_phi_thi), (@Nam, 2, @Le_phi_ho_so)", con))
{
    cmd.Parameters.AddWithValue("@Nam", 2026);
    cmd.Parameters.AddWithValue("@Le_phi_thi", 300000m);
    cmd.Parameters.AddWithValue("@Le_phi_ho_so", 50000m);
    con.Open();
    cmd.ExecuteNonQuery();
}

var dal = new BienLaiThu_DAL();
// The header goes in first because its returned ID keys both detail lines. So_tien 350000 is the
// sum 300000 + 50000 of those lines, though nothing here checks it.
int id = dal.Insert_BienLaiThu_LePhi(new DanhSachSinhVien { ID_thi_sinh = 101, Nam_tuyen_sinh = 2026, Dot_thu = 1, Lan_thu = 1, Thu_chi = 3,
    Hoc_ky = 1, Nam_hoc = "2026-2027", So_phieu = 1, Ngay_thu = DateTime.Today, So_tien = 350000m, Nguoi_thu = "Thu ngân" });
dal.Insert_BienLaiThuChiTiet_LePhi(new BienLaiThuChiTiet { ID_bien_lai = id, ID_thu_chi = 1, So_tien = 300000m });
dal.Insert_BienLaiThuChiTiet_LePhi(new BienLaiThuChiTiet { ID_bien_lai = id, ID_thu_chi = 2, So_tien = 50000m });

Print("Fee items of 2026, with what applicant 101 has paid", dal.DanhSachKhoanNopLePhi_ThiSinh(101, 2026));
// The lookup uses the five values the receipt was inserted with: applicant 101, year 2026, Dot_thu
// 1, Lan_thu 1, Thu_chi 3.
Print($"Receipt {dal.Get_IDBienLai_ThuLePhi(101, 2026, 1, 1, 3)}", dal.Get_BienLai_ThuLePhi(101, 2026, 1, 1, 3));
Print("Its lines", dal.Load_BienLaiThuChiTiet_ThiLai(id));
// The interpolation is evaluated left to right, so the cancel runs before the second lookup, which
// then gives 0.
Console.WriteLine($"Cancelled: {dal.Update_BienLaiThu_LePhi_HuyPhieu(id, "Thu nhầm", "Kế toán")} row; the receipt id is now {dal.Get_IDBienLai_ThuLePhi(101, 2026, 1, 1, 3)}");

static void Print(string title, DataTable table)
{
    Console.WriteLine(title + ":");
    foreach (DataRow row in table.Rows)
        Console.WriteLine("  " + string.Join(", ", table.Columns.Cast<DataColumn>().Where(c => row[c] != DBNull.Value).Select(c => $"{c.ColumnName} = {row[c]}")));
}
