using System.Data;
using ESS_DAL.DBManager;
using Xunit;
using static ESS_DAL.Tests.StandIn;

namespace ESS_DAL.Tests
{
    // Tuition summaries, credits, retakes and debts on one set of rows: students 1 and 2 in class 10, student 3 in class 20; term 1 and 2 of 2025-2026.
    // Fee item 1 is tuition by course module (Dot 1), item 5 another charge (Dot 2). Receipt 2 is cancelled.
    [Collection("stand-in")]
    public class HocPhiTests
    {
        const string Nam = "2025-2026";
        readonly BienLaiThu_DAL dal = new BienLaiThu_DAL();

        public HocPhiTests(StandIn db)
        {
            db.Clear();
            Exec("INSERT INTO SinhVien VALUES (1, 10, 1, 100), (2, 10, 1, 100), (3, 20, 2, 200)");
            Exec("INSERT INTO KhoanPhaiNop VALUES (1, 1, @p0, 1, 1, 1, 501, 3, 900), (1, 1, @p0, 1, 1, 1, 502, 2, 600), (1, 1, @p0, 2, 1, 5, NULL, NULL, 200),"
                + " (1, 2, @p0, 1, 2, 1, 503, 4, 1200), (2, 1, @p0, 1, 1, 1, 501, 3, 900), (2, 1, @p0, 2, 1, 5, NULL, NULL, 200), (3, 1, @p0, 1, 1, 1, 501, 3, 900)", Nam);
            Exec("INSERT INTO BienLaiThu (ID_bien_lai, ID_sv, Hoc_ky, Nam_hoc, Ngay_thu, So_phieu, Thu_chi, Huy_phieu) VALUES (1, 1, 1, @p0, @p1, 11, 1, 0),"
                + " (2, 1, 1, @p0, @p2, 12, 1, 1), (3, 2, 1, @p0, @p3, 13, 1, 0), (4, 1, 2, @p0, @p4, 14, 1, 0)",
                Nam, new DateTime(2025, 9, 10), new DateTime(2025, 9, 20), new DateTime(2025, 10, 5), new DateTime(2026, 2, 1));
            // Receipt 1 holds 1000 for item 1 and 200 for item 5. Cancelled receipt 2 holds 500,
            // which every summary below leaves out.
            Exec("INSERT INTO BienLaiThuChiTiet (ID_bien_lai, ID_thu_chi, So_tien) VALUES (1, 1, @p0), (1, 5, 200), (2, 1, 500), (3, 1, 400), (4, 1, 1200)", 1000m);
        }

        [Fact]
        public void Retake_receipt_lines_load_and_the_receipt_is_cancelled()
        {
            Assert.Equal(new[] { "1|1000", "5|200" }, dal.Load_BienLaiThuChiTiet_ThiLai(1).Rows.Cast<DataRow>().Select(r => $"{r["ID_thu_chi"]}|{r["So_tien"]:0}"));
            Assert.Equal(1, dal.Update_BienLaiThuThiLai_HuyPhieu(1, "Sai số tiền"));
            Assert.Equal(new[] { "True|Sai số tiền" }, Rows(Exec("SELECT Huy_phieu, Ly_do FROM BienLaiThu WHERE ID_bien_lai = 1")));
        }

        [Fact]
        public void A_students_fee_summaries_per_term()
        {
            // Term 1: due 900 + 600 + 200 = 1700, paid 1000 + 200 = 1200 from receipt 1 only,
            // balance 500. Term 2: 1200 due, all of it paid by receipt 4.
            string[] terms = { $"1|{Nam}|1700|1200|500", $"2|{Nam}|1200|1200|0" };
            Assert.Equal(terms, Rows(dal.TongHopHocPhiSinhVien_SoDuCuoiKy("1")));
            Assert.Equal(terms, Rows(dal.TongHopHocPhiSinhVien_HienTai("1")));
            Assert.Equal(terms.Take(1), Rows(dal.ThongKeHocPhi_8Ky_Dal("1", 1, Nam)));
            Assert.Equal(new[] { $"1|{Nam}|1|1500|1000|500", $"1|{Nam}|5|200|200|0", $"2|{Nam}|1|1200|1200|0" }, Rows(dal.CacKhoanThu_TheoKyNamHoc("1")));
            // Of student 1's September receipts, 1 and 2, only 1 comes back, since 2 is cancelled.
            Assert.Equal(new[] { 1 }, dal.TongHopHocPhiSinhVien_HienTai_TheoKy("1", 1, Nam, new DateTime(2025, 9, 1), new DateTime(2025, 9, 30)).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID_bien_lai"])));
            // The first column carries term 1's balance of 500 into term 2.
            Assert.Equal(new[] { "500|1200|1200" }, Rows(dal.TongHopHocPhiSinhVien_KyTruocKySau("1", 2, Nam)));
            Assert.Equal(new[] { "500|1200|1200" }, Rows(dal.TongHopHocPhiSinhVien_KyTruocKySau_TheoKy("1", 2, Nam)));
            Assert.Equal(new[] { "500|1200|1200" }, Rows(dal.TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New("1", 2, Nam)));
            Assert.Equal(new[] { "0|200|200" }, Rows(dal.TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New_TheoDot("1", 1, Nam, 2)));
            Assert.Equal(new[] { "0|200|200" }, Rows(dal.TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New_TheoDot_LTTH("1", 1, Nam, 2)));
        }

        [Fact]
        public void Course_modules_and_credit_based_amounts()
        {
            Assert.Equal(new[] { 501, 502, 503 }, dal.HocPhan_DangKy_SinhVien("1").Rows.Cast<DataRow>().Select(r => (int)r["ID_mon_tc"]));
            Assert.Equal(3, dal.HocPhan_DangKy_SinhVien_LTTH("1").Rows.Count);
            // Term 1 sums modules 501 and 502: 3 + 2 = 5 credits and 900 + 600 = 1500. The item-5
            // row has no module and is not counted.
            string[] terms = { $"1|{Nam}|5|1500", $"2|{Nam}|4|1200" };
            foreach (Func<string, DataTable> load in new Func<string, DataTable>[] { dal.TongHopHocPhiSinhVien_SoTienNop_TinChi, dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_LTTH,
                dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_Reset, dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_Reset_LTTH, dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_BLTH })
                Assert.Equal(terms, Rows(load("1")));
            foreach (Func<string, int, DataTable> load in new Func<string, int, DataTable>[] { dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_BoSung,
                dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_BoSung_LTTH, dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_TheoKy, dal.TongHopHocPhiSinhVien_SoTienNop_TinChi_TheoKy_LTTH })
                Assert.Equal(terms.Skip(1), Rows(load("1", 2)));
        }

        [Fact]
        public void Retake_summary_of_a_term_for_one_ID_he()
        {
            // Receipt 1 totals its two lines, 1000 + 200 = 1200, and receipt 3 gives 400.
            // Cancelled receipt 2 and term-2 receipt 4 are absent.
            Assert.Equal(new[] { "1|1|11|2025-09-10|1200", "3|2|13|2025-10-05|400" }, Rows(dal.TongHop_ThiLai_Ky(1, Nam, new DateTime(2025, 9, 1), new DateTime(2025, 10, 31), 1)));
            // One row per receipt line, so receipt 1 appears twice.
            Assert.Equal(new[] { 1, 1, 3 }, dal.TongHop_ThiLai_Ky_Sub(1, Nam, new DateTime(2025, 9, 1), new DateTime(2025, 10, 31), 1).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID_bien_lai"])));
        }

        [Fact]
        public void Debts_of_a_class_list_for_a_term()
        {
            // Student 2 owes 900 + 200 = 1100 and paid 400 on receipt 3, leaving 700. Student 3 of
            // class 20 has paid nothing.
            string[] all = { "1|10|1700|1200|500", "2|10|1100|400|700", "3|20|900|0|900" };
            Assert.Equal(all, Rows(dal.TongHopHocPhiSinhVien_CongNo(1, Nam, "10,20")));
            // Class IDs go in as one comma-separated string; with only 10, student 3 drops out.
            Assert.Equal(all.Take(2), Rows(dal.TongHopHocPhiSinhVien_CongNo_LTTH(1, Nam, "10")));
            string[] other = { "1|10|200|200|0", "2|10|200|0|200" };
            // Only students with a Dot 2 row appear, so student 3 is absent.
            Assert.Equal(other, Rows(dal.TongHopHocPhiSinhVien_CongNo_TheoDot(1, Nam, "10,20", 2)));
            Assert.Equal(other, Rows(dal.TongHopHocPhiSinhVien_CongNo_TheoDot_LTTH(1, Nam, "10,20", 2)));
            Assert.Equal(other, Rows(dal.TongHop_DanhSach_NopThuKhac_HocKy(1, Nam, "10,20", 5)));
            DateTime from = new DateTime(2025, 9, 15), to = new DateTime(2025, 12, 31);
            // From 2025-09-15 on, receipt 1 of 2025-09-10 no longer counts, so student 1 shows 0
            // paid. The due column also leaves out the 200 of item 5.
            string[] dated = { "1|10|1500|0|1500", "2|10|900|400|500", "3|20|900|0|900" };
            Assert.Equal(dated, Rows(dal.TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH(1, Nam, "10,20", from, to, 1)));
            Assert.Equal(dated, Rows(dal.TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH_GOP(1, Nam, "10,20", from, to, 1)));
            // Rows are grouped by the students' last SinhVien value. Group 100 sums students 1 and
            // 2: 1500 + 900 = 2400 due, with 400 paid.
            Assert.Equal(new[] { "100|2400|400|2000", "200|900|0|900" }, Rows(dal.TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH_GOP_TheoNganh(1, Nam, "10,20", from, to, 1)));
        }

        [Fact]
        public void Debt_summary_run_is_read_back_with_the_same_key_values_only()
        {
            DateTime day = new DateTime(2025, 9, 30);
            // Writes one stored row per student of classes 10 and 20 and returns that count, 3.
            Assert.Equal(3, dal.TongHopHocPhiSinhVien_CongNo_TongHop(1, Nam, "10,20", day, 1));
            // By 2025-09-30 student 1 has paid 1000 of 1500. Student 2 has paid nothing, as
            // receipt 3 is dated later.
            string[] run = { "1|1500|1000|500", "2|900|0|900", "3|900|0|900" };
            Assert.Equal(run, Rows(dal.TongHopHocPhiSinhVien_CongNo_TongHop_Load(1, Nam, "10,20", day, 1)));
            Assert.Empty(dal.TongHopHocPhiSinhVien_CongNo_TongHop_Load(1, Nam, "10,20", day.AddDays(1), 1).Rows);
            Assert.Empty(dal.TongHopHocPhiSinhVien_CongNo_TongHop_Load(1, Nam, "10", day, 1).Rows);
            Assert.Equal(2, dal.TongHopHocPhiSinhVien_CongNo_TongHop_LTTH(1, Nam, "10", day, 1));
            Assert.Equal(run.Take(2), Rows(dal.TongHopHocPhiSinhVien_CongNo_TongHop_Load_LTTH(1, Nam, "10", day, 1)));
        }

        [Fact]
        public void A_payment_of_a_cancelled_receipt_does_not_count()
        {
            dal.Update_BienLaiThuThiLai_HuyPhieu(3, "Hủy");
            // Cancelling receipt 3 removes student 2's 400 from the paid column, so the full 1100
            // is owed. Skip(1) passes over student 1.
            Assert.Equal(new[] { "2|10|1100|0|1100" }, Rows(dal.TongHopHocPhiSinhVien_CongNo(1, Nam, "10")).Skip(1));
        }
    }
}
