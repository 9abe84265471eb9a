/*
 * Follows one admission-fee receipt through BienLaiThu_DAL: insert the header, then its lines
 * under the returned ID, find it again by the five values it was inserted with, list the fee rates
 * beside what was paid, and cancel it. The constructor calls db.Clear, so each test starts without
 * earlier rows.
 */
using System.Data;
using ESS_DAL.DBManager;
using ESS_Entity.Entity;
using Xunit;

namespace ESS_DAL.Tests
{
    // Admission-fee receipts of an applicant.
    [Collection("stand-in")]
    public class LePhiTests
    {
        readonly BienLaiThu_DAL dal = new BienLaiThu_DAL();

        public LePhiTests(StandIn db) => db.Clear();

        [Fact]
        public void Receipt_is_listed_as_paid_found_and_cancelled()
        {
            StandIn.Exec("INSERT INTO MucThuTuyenSinh VALUES (@p0, 1, @p1), (@p0, 2, @p2)", 2026, 300000m, 50000m);
            var receipt = new DanhSachSinhVien { ID_thi_sinh = 7, Nam_tuyen_sinh = 2026, Dot_thu = 1, Lan_thu = 1, Thu_chi = 3,
                Hoc_ky = 1, Nam_hoc = "2026-2027", Ngay_thu = new DateTime(2026, 7, 1), So_tien = 300000m, Nguoi_thu = "Lan" };
            int id = dal.Insert_BienLaiThu_LePhi(receipt);
            Assert.True(id > 0);
            int line = dal.Insert_BienLaiThuChiTiet_LePhi(new BienLaiThuChiTiet { ID_bien_lai = id, ID_thu_chi = 1, So_tien = 250000m });
            // Line IDs come back in increasing order.
            Assert.True(dal.Insert_BienLaiThuChiTiet_LePhi(new BienLaiThuChiTiet { ID_bien_lai = id, ID_thu_chi = 2, So_tien = 50000m }) > line);

            Assert.Equal(id, dal.Get_IDBienLai_ThuLePhi(7, 2026, 1, 1, 3));
            DataRow row = Assert.Single(dal.Get_BienLai_ThuLePhi(7, 2026, 1, 1, 3).Rows.Cast<DataRow>());
            Assert.Equal((300000m, "Lan", new DateTime(2026, 7, 1)), ((decimal)row["So_tien"], (string)row["Nguoi_thu"], (DateTime)row["Ngay_thu"]));
            // Item 1 is due 300000 with 250000 paid; item 2's 50000 is paid in full.
            Assert.Equal(new[] { "1|300000|250000", "2|50000|50000" }, StandIn.Rows(dal.DanhSachKhoanNopLePhi_ThiSinh(7, 2026)));

            Assert.Equal(1, dal.Update_BienLaiThu_LePhi_HuyPhieu(id, "Thu nhầm", "Lan"));
            // A cancelled receipt is no longer found, so the lookup gives 0 just as when none
            // exists, and its lines stop counting as paid.
            Assert.Equal(0, dal.Get_IDBienLai_ThuLePhi(7, 2026, 1, 1, 3));
            Assert.Equal(new[] { "1|300000|0", "2|50000|0" }, StandIn.Rows(dal.DanhSachKhoanNopLePhi_ThiSinh(7, 2026)));
        }

        [Fact]
        public void No_such_receipt_gives_0()
        {
            Assert.Equal(0, dal.Get_IDBienLai_ThuLePhi(7, 2026, 1, 1, 3));
        }

        [Fact]
        public void A_BienLaiThu_that_is_not_a_DanhSachSinhVien_throws_before_any_call()
        {
            Assert.Throws<InvalidCastException>(() => dal.Insert_BienLaiThu_LePhi(new BienLaiThu { Ngay_thu = new DateTime(2026, 7, 1) }));
            // COUNT(*) has no declared type, so the StandIn server sends it as a 64-bit integer,
            // hence 0L.
            Assert.Equal(0L, StandIn.Exec("SELECT COUNT(*) FROM BienLaiThu").Rows[0][0]);
        }
    }
}
