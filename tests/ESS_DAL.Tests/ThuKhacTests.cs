using System.Data;
using API.API;
using ESS_DAL.DBManager;
using Xunit;
using static ESS_DAL.Tests.StandIn;

namespace ESS_DAL.Tests
{
    // Receipt listings, other charges, per-class summaries, entry/exit history and e-invoices. Students 1 and 2 in class 10, student 3 in class 20, term 1 of 2025-2026.
    // Receipts of other charges (Thu_chi 2): 1 and 2 in September, 3 cancelled, 4 in October; receipt 5 is tuition (Thu_chi 1).
    [Collection("stand-in")]
    public class ThuKhacTests
    {
        const string Nam = "2025-2026";
        static readonly DateTime From = new DateTime(2025, 9, 1), To = new DateTime(2025, 9, 30);
        readonly BienLaiThu_DAL dal = new BienLaiThu_DAL();

        public ThuKhacTests(StandIn db)
        {
            // xUnit builds a new instance for every test and the collection shares one database,
            // so clearing here keeps each test's edits from leaking into the next.
            db.Clear();
            Exec("INSERT INTO SinhVien VALUES (1, 10, 1, 100), (2, 10, 1, 100), (3, 20, 1, 100)");
            Exec("INSERT INTO KhoanPhaiNop VALUES (1, 1, @p0, 1, 1, 1, 501, 3, 900), (1, 1, @p0, 2, 1, 5, NULL, NULL, 200),"
                + " (2, 1, @p0, 1, 1, 1, 501, 3, 900), (2, 1, @p0, 2, 1, 5, NULL, NULL, 200), (3, 1, @p0, 1, 1, 1, 501, 3, 900)", Nam);
            Exec("INSERT INTO BienLaiThu (ID_bien_lai, ID_sv, Hoc_ky, Nam_hoc, Dot_thu, Lan_thu, Thu_chi, So_phieu, Ngay_thu, Huy_phieu) VALUES"
                + " (1, 1, 1, @p0, 1, 1, 2, 21, @p1, 0), (2, 2, 1, @p0, 1, 1, 2, 22, @p2, 0), (3, 1, 1, @p0, 1, 2, 2, 23, @p2, 1),"
                + " (4, 3, 1, @p0, 1, 1, 2, 24, @p3, 0), (5, 2, 1, @p0, 1, 1, 1, 25, @p2, 0)",
                Nam, new DateTime(2025, 9, 10), new DateTime(2025, 9, 12), new DateTime(2025, 10, 20));
            Exec("INSERT INTO BienLaiThuChiTiet (ID_bien_lai, ID_thu_chi, So_tien) VALUES (1, 5, @p0), (1, 6, 100), (2, 5, 200), (3, 5, 200), (4, 5, 150), (5, 1, 900)", 200m);
        }

        /// <summary>
        /// Reads So_phieu in the order the rows come back, so the assertions below also check the
        /// loaders' ordering.
        /// </summary>
        static int[] SoPhieu(DataTable receipts) => receipts.Rows.Cast<DataRow>().Select(r => (int)r["So_phieu"]).ToArray();

        [Fact]
        public void Receipt_listings_of_a_class_list()
        {
            // These five loaders share one signature and, over September, all return receipts 21
            // and 22. Receipt 23 is cancelled, 24 falls in October and 25 is tuition.
            foreach (var load in new Func<int, string, string, int, int, DateTime, DateTime, DataTable>[] { dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu,
                dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhac, dal.Load_BienLaiThu_DanhSach_ThuKhac_TheoNgay,
                dal.Load_BienLaiThu_DanhSach_TuyenSinh_TheoNgay, dal.Load_KhoanThu_DanhSach_ThuKhac_TheoNgay })
                Assert.Equal(new[] { 21, 22 }, SoPhieu(load(1, Nam, "10,20", 5, 2, From, To)));
            // Without dates, October's receipt 24 in class 20 joins the list.
            Assert.Equal(new[] { 21, 22, 24 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_ThuKhac(1, Nam, "10,20", 5, 2)));
            // Limiting the classes to "10" drops receipt 24, whose student is in class 20.
            Assert.Equal(new[] { 21, 22 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_TuyenSinh(1, Nam, "10", 5, 2)));
            Assert.Equal(new[] { 23 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieuHuy(1, Nam, "10,20", 5, 2, From, To)));
            Assert.Equal(new[] { 23 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhacHuy(1, Nam, "10,20", 5, 2, From, To)));
            // Receipt 1 totals 200 + 100 = 300 for student 1. Student 2's 900 tuition receipt is
            // not counted, leaving 200.
            Assert.Equal(new[] { "1|300", "2|200" }, Rows(dal.ThongKe_SinhVien_HocPhi_TheoNgay(1, Nam, "10,20", 5, 2, From, To)));
            // Charge 5 sums receipts 1 and 2 to 400. Cancelled receipt 3 and October's receipt 4
            // are excluded.
            Assert.Equal(new[] { "5|400", "6|100" }, Rows(dal.Load_BaoCaoTongHop_CacKhoanThu_TheoNgay(1, Nam, "10,20", 5, 2, From, To)));
        }

        [Fact]
        public void A_listing_by_dates_compares_dates_and_leaves_out_a_receipt_dated_outside_them()
        {
            // Dated 30 September at 15:00, receipt 2 still counts against a To of midnight on the
            // 30th, so only the date part is compared.
            Exec("UPDATE BienLaiThu SET Ngay_thu = @p0 WHERE ID_bien_lai = 2", new DateTime(2025, 9, 30, 15, 0, 0));
            Exec("UPDATE BienLaiThu SET Ngay_thu = @p0 WHERE ID_bien_lai = 1", new DateTime(2025, 10, 1));
            Assert.Equal(new[] { 22 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu(1, Nam, "10,20", 5, 2, From, To)));
        }

        [Fact]
        public void A_cancelled_receipt_shows_only_in_the_Huy_listings()
        {
            // Cancelling receipt 1 moves it from the normal listing to the cancelled one and
            // removes its 300 from student 1's total.
            dal.Update_BienLaiThuThiLai_HuyPhieu(1, "Hủy");
            Assert.Equal(new[] { 22 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu(1, Nam, "10,20", 5, 2, From, To)));
            Assert.Equal(new[] { 21, 23 }, SoPhieu(dal.Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieuHuy(1, Nam, "10,20", 5, 2, From, To)));
            Assert.Equal(new[] { "2|200" }, Rows(dal.ThongKe_SinhVien_HocPhi_TheoNgay(1, Nam, "10,20", 5, 2, From, To)));
        }

        [Fact]
        public void Other_charge_receipt_lookup()
        {
            // Student 1's uncancelled other-charge receipt with these arguments is receipt 1.
            Assert.Equal(1, dal.Get_ID_ThuKhacTheoHocKy("1", 1, Nam, 1, 1, 2));
            // Changing the fifth argument to 2 matches only cancelled receipt 3, and the lookup
            // returns 0.
            Assert.Equal(0, dal.Get_ID_ThuKhacTheoHocKy("1", 1, Nam, 1, 2, 2));
        }

        [Fact]
        public void Per_class_term_debt_summaries_replace_their_rows()
        {
            // Each insert returns the number of students summarised for the class: two in class
            // 10, one in class 20.
            Assert.Equal(2, dal.Insert_TongHopCongNoTheoKy(10));
            Assert.Equal(2, dal.Insert_TongHopCongNoHocPhiTheoKy(10));
            // Repeating the call still returns 2, and the later queries show no duplicated rows.
            Assert.Equal(2, dal.Insert_TongHopCongNoHocPhiTheoKy(10));
            Assert.Equal(1, dal.Insert_TongHopCongNoHocPhiTheoKy(20));
            Assert.Equal(2, dal.Insert_TongHopCongNoHocPhiTheoKy_KinhPhi(10));
            // Student 1 owes 900 + 200 = 1100 and paid only the 200 for charge 5, since charge 6
            // is not owed. Student 2 paid 200 + 900.
            Assert.Equal(new[] { "0|1|1100|200|900", "0|2|1100|1100|0" }, Rows(Exec("SELECT Loai, ID_sv, Phai_nop, Da_nop, Con_no FROM CongNoTheoKy WHERE Loai = 0")));
            Assert.Equal(new[] { $"10|1|1|{Nam}|900|0|900", $"10|2|1|{Nam}|900|900|0", $"20|3|1|{Nam}|900|0|900" }, Rows(dal.TongHopDanhSachCongNoHocPhiTheoKy("10,20")));
            // Class 10 adds the two tuition rows (1800 owed, 900 paid). Class 20 holds student 3's
            // 900 unpaid.
            Assert.Equal(new[] { "10|1800|900|900", "20|900|0|900" }, Rows(dal.TongHopCongNoHocPhiTheoKy("10,20")));
            Assert.Equal(new[] { $"10|1|1|{Nam}|200|200|0", $"10|2|1|{Nam}|200|200|0" }, Rows(dal.TongHopDanhSachCongNoKinhPhiTheoKy("10")));
            // Class 20 has no row because student 3 owes no charge 5.
            Assert.Equal(new[] { "10|400|400|0" }, Rows(dal.TongHopCongNoKinhPhiTheoKy_DanhSach("10,20")));
        }

        [Fact]
        public void Entry_and_exit_history_by_date()
        {
            Exec("INSERT INTO QuaTrinhVaoRa VALUES (1, @p0, 'Bảo lưu'), (1, @p1, 'Nhập học'), (2, @p1, 'Nhập học')", new DateTime(2026, 1, 5), new DateTime(2025, 9, 1));
            // Only student 1's entries come back, ordered by date ascending regardless of
            // insertion order.
            Assert.Equal(new[] { "2025-09-01|Nhập học", "2026-01-05|Bảo lưu" }, Rows(dal.HienThi_QuaTrinhVaoRa_SinhVien("1")));
        }

        [Fact]
        public void E_invoice_records_store_the_values_sent()
        {
            var invoice = new OutputHoaDonDienTu { data = new HoaDonDienTu { id = 9, hoadon68_id = 680, khieu = "1C25TAA", shdon = "0000123",
                inv_invoiceIssuedDate = new DateTime(2025, 9, 10), inv_TotalAmount = 300.5m, in_chuyen_doi = true, key_api = "k1" } };
            int id = dal.Insert_BienLaiThu_HDDT(invoice, 1, 2, "w1");
            // The hoadon68_id value appears in both inv_InvoiceAuth_id and hoadon68_id. The buyer
            // email, never set, comes back empty.
            Assert.Equal(new[] { "1|2|w1|9|680|1C25TAA|0000123|2025-09-10|300.5|True|k1|680|" }, Rows(Exec("SELECT ID_bien_lai, Type, windowid, id, inv_InvoiceAuth_id,"
                + " inv_invoiceSeries, inv_invoiceNumber, inv_invoiceIssuedDate, inv_TotalAmount, in_chuyen_doi, key_api, hoadon68_id, inv_buyerEmail FROM ThongTinHoaDon WHERE ID_hoa_don = @p0", id)));
            int log = dal.Insert_BienLaiThu_HDDT_Log(new HDDT_Log { ID_bien_lai = 1, inv_InvoiceAuth_id = 680, Date_Insert = new DateTime(2025, 9, 11), Ghi_chu = "Đã ký" });
            Assert.Equal(new[] { "1|680|2025-09-11|Đã ký" }, Rows(Exec("SELECT ID_bien_lai, inv_InvoiceAuth_id, Date_Insert, Ghi_chu FROM HDDT_log WHERE ID = @p0", log)));
        }

        [Fact]
        public void A_students_other_charges()
        {
            // Student 1 owes 200 for charge 5 and has paid it. The 100 receipt line for charge 6
            // does not appear.
            Assert.Equal(new[] { "5|200|200|0" }, Rows(dal.Load_KhoanNopKhac_HocKy_List(1, Nam, "1")));
            Assert.Equal(new[] { $"1|{Nam}|200" }, Rows(dal.TongHopDaNopHocPhi_TheoKy_ThuKhac("1")));
        }
    }
}
