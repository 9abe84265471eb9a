/*
 * Exposes a set of stored procedures as typed methods of the partial class BienLaiThu_DAL. Each
 * method copies its arguments, or fields of a BienLaiThu object, into a fixed-size SqlParameter
 * array. It passes the procedure name and that array to UDB.SelectTableSP, then either returns the
 * DataTable it gets back or reads an int from the table's first cell. No fields are read or
 * written, so calls share no state and can run in any order. Every int-returning method maps an
 * empty result to 0 and parses the first cell after prefixing "0", and every catch block rethrows,
 * so failures reach the caller instead of a default value.
 */
using System;
using System.Data;
using ESS_Entity.Entity;
using Connect_EDU;
using System.Data.SqlClient;

namespace ESS_DAL.DBManager
{
    public partial class BienLaiThu_DAL
    {
        /// <summary>
        /// Takes seven values, the last two a date range. Eight other methods in this file build
        /// exactly the same seven parameters and differ only in the procedure they name, so a
        /// change to this parameter set must be made in all nine.
        /// </summary>
        public DataTable Load_KhoanThu_DanhSach_ThuKhac_TheoNgay(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                // The array size must match the slots filled below; writing index 7 into this
                // 7-slot array would throw IndexOutOfRangeException before any database call.
                SqlParameter[] arrPara = new SqlParameter[7];
                // Hoc_ky is an int variable, not a constant 0, so the SqlParameter(string, object)
                // overload is chosen and the type is inferred from the boxed value instead of the
                // int being read as a SqlDbType.
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                // A string value gives an inferred NVarChar parameter.
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                // dsID_lop is sent as one string; nothing here splits or validates it, so its
                // format is whatever the procedure expects.
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                // Nothing here checks that Tu_ngay is not after Den_ngay; both go through as
                // DateTime values exactly as given, time of day included.
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                // The DataTable from UDB.SelectTableSP is returned unchanged, with no column
                // checks, so callers depend directly on the procedure's result shape.
                return UDB.SelectTableSP("ACC_HienThi_DanhSach_ThuKhac_KhoanThu_TheoNgay", arrPara);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object, so the caller sees the original exception
                // type; nothing is returned on failure.
                throw ex;
            }
        }

        /// <summary>
        /// Same seven inputs and slot order as Load_KhoanThu_DanhSach_ThuKhac_TheoNgay; only the
        /// procedure name differs.
        /// </summary>
        public DataTable ThongKe_SinhVien_HocPhi_TheoNgay(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                // A new array is built on every call, so parameter objects are never reused
                // between commands, since a SqlParameter cannot belong to two parameter
                // collections at once.
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                // No rows are filtered here; the term values and the date range are only passed
                // on.
                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_ThongKe_NopHocPhi_TheoNgay", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Another user of the shared seven-parameter set; the result goes back to the caller
        /// without post-processing.
        /// </summary>
        public DataTable Load_BaoCaoTongHop_CacKhoanThu_TheoNgay(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BaoCaoTongHop_CacKhoanThu_TheoNgay", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method and the next three are identical apart from the procedure name string, so
        /// that string is the only thing telling them apart.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Differs from Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu only in the procedure name
        /// in the return statement.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhac(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhac", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same seven parameters again; only the procedure name, ending in SoPhieuHuy, sets it
        /// apart.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieuHuy(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieuHuy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Last of the four near-identical methods; same arguments, same slots, different procedure
        /// name.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhacHuy(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhacHuy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Five-parameter form, with the same first five values as the date-range methods but no
        /// Tu_ngay or Den_ngay, so the procedure gets no date bounds from here.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_ThuKhac(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi)
        {
            try
            {
                // Size 5 matches the five slots filled; adding date parameters here would also
                // need the size raised.
                SqlParameter[] arrPara = new SqlParameter[5];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky );
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_ThuKhac", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same five parameters as Load_BienLaiThu_DanhSach_ThuKhac, sent to a different procedure.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_TuyenSinh(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[5];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_TuyenSinh", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Date-range counterpart of Load_BienLaiThu_DanhSach_TuyenSinh: the same five values plus
        /// Tu_ngay and Den_ngay in slots 5 and 6.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_TuyenSinh_TheoNgay(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_TuyenSinh_TheoNgay", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Date-range counterpart of Load_BienLaiThu_DanhSach_ThuKhac, built the same way as
        /// Load_BienLaiThu_DanhSach_TuyenSinh_TheoNgay.
        /// </summary>
        public DataTable Load_BienLaiThu_DanhSach_ThuKhac_TheoNgay(int Hoc_ky, string Nam_hoc, string dsID_lop, int ID_thu_chi, int Thu_chi, DateTime Tu_ngay, DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[7];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@dsID_lop", dsID_lop);
                arrPara[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);
                arrPara[5] = new SqlParameter("@Tu_ngay", Tu_ngay);
                arrPara[6] = new SqlParameter("@Den_ngay", Den_ngay);

                return UDB.SelectTableSP("ACC_BienLaiThu_HienThi_DanhSach_ThuKhac_TheoNgay", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a single int from six values and returns 0 when nothing usable comes back.
        /// </summary>
        public int Get_ID_ThuKhacTheoHocKy(string ID_sv, int Hoc_ky, string Nam_hoc, int Dot_thu, int Lan_thu, int Thu_chi)
        {
            try
            {
                // The slot order differs from the argument order: ID_sv is the first argument but
                // goes into slot 4, after Hoc_ky, Nam_hoc, Dot_thu and Lan_thu.
                SqlParameter[] arrPara = new SqlParameter[6];
                arrPara[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                arrPara[2] = new SqlParameter("@Dot_thu", Dot_thu);
                arrPara[3] = new SqlParameter("@Lan_thu", Lan_thu);
                arrPara[4] = new SqlParameter("@ID_sv", ID_sv);
                arrPara[5] = new SqlParameter("@Thu_chi", Thu_chi);

                // Only the first cell of the first row is used; any other rows or columns are
                // ignored.
                DataTable objDTB = UDB.SelectTableSP("ACC_BienLaiThuKhac_Get_ID", arrPara);

                // Checking Rows.Count first keeps Rows[0] from throwing IndexOutOfRangeException
                // on an empty result. The "0" prefix makes an empty cell parseable: a cell holding
                // 17 becomes "017" and parses to 17, while a DBNull cell gives "" from ToString,
                // becomes "0" and returns 0. So 0 stands both for no row and for an empty first
                // cell.
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                // A FormatException from the parse, or any database error, is rethrown here rather
                // than turned into 0.
                throw ex;
            }
        }

        /// <summary>
        /// Single-input query that passes only dsID_lop, with no term, year or dates; this method
        /// and the next three share that one-parameter shape.
        /// </summary>
        public DataTable TongHopDanhSachCongNoHocPhiTheoKy(string dsID_lop)
        {
            try
            {
                // One-slot array; the parameter name @dsID_lop is reused unchanged across these
                // four methods.
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@dsID_lop", dsID_lop);

                return UDB.SelectTableSP("ACC_TongHopDanhSachCongNoHocPhiTheoKy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same single parameter as TongHopDanhSachCongNoHocPhiTheoKy, sent to a different
        /// procedure.
        /// </summary>
        public DataTable TongHopCongNoHocPhiTheoKy(string dsID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@dsID_lop", dsID_lop);

                return UDB.SelectTableSP("ACC_TongHopCongNoHocPhiTheoKy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same one-parameter pattern as the two methods above.
        /// </summary>
        public DataTable TongHopDanhSachCongNoKinhPhiTheoKy(string dsID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@dsID_lop", dsID_lop);

                return UDB.SelectTableSP("ACC_TongHopDanhSachCongNoKinhPhiTheoKy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Last of the four dsID_lop-only readers; its result table is returned unchanged.
        /// </summary>
        public DataTable TongHopCongNoKinhPhiTheoKy_DanhSach(string dsID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@dsID_lop", dsID_lop);

                return UDB.SelectTableSP("ACC_TongHopCongNoKinhPhiTheoKy_DanhSach", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Three inputs, with ID_sv placed first, then Hoc_ky and Nam_hoc, an order none of the
        /// other methods here use.
        /// </summary>
        public DataTable ThongKeHocPhi_8Ky_Dal(string ID_sv, int Hoc_ky, string Nam_hoc)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[3];
                arrPara[0] = new SqlParameter("@ID_sv", ID_sv);
                arrPara[1] = new SqlParameter("@Hoc_ky", Hoc_ky);
                arrPara[2] = new SqlParameter("@Nam_hoc", Nam_hoc);


                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_8Ky", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_TheoKy(string ID_sv, int Ky_dang_ky)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[2];
                arrPara[0] = new SqlParameter("@ID_SV", ID_sv);
                arrPara[1] = new SqlParameter("@Ky_dang_ky", Ky_dang_ky);

                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_TheoKy", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same two parameters as the method above; only the procedure name, which ends in _LTTH,
        /// differs.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_TheoKy_LTTH(string ID_sv, int Ky_dang_ky)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[2];
                arrPara[0] = new SqlParameter("@ID_SV", ID_sv);
                arrPara[1] = new SqlParameter("@Ky_dang_ky", Ky_dang_ky);

                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_TheoKy_LTTH", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a procedure for one ID_lop through the same table-returning call the readers use.
        /// The outcome comes back only as the int in the first cell of the first row.
        /// </summary>
        public int Insert_TongHopCongNoTheoKy(int ID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@ID_lop", ID_lop);

                DataTable objDTB = UDB.SelectTableSP("spACC_TongHopCongNoSinhVien", arrPara);
                // Same empty-result and "0"-prefix handling as Get_ID_ThuKhacTheoHocKy. No rows or
                // an empty first cell give 0, while a cell of 5 is read as "05" and returns 5.
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same shape as Insert_TongHopCongNoTheoKy with another procedure; callers get only the
        /// first-cell int back.
        /// </summary>
        public int Insert_TongHopCongNoHocPhiTheoKy(int ID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@ID_lop", ID_lop);

                DataTable objDTB = UDB.SelectTableSP("ACC_TongHopCongNoHocPhiSinhVien", arrPara);
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Third one-ID_lop procedure runner with the same return rule; a result of 0 cannot tell
        /// an empty result from a zero or empty first cell.
        /// </summary>
        public int Insert_TongHopCongNoHocPhiTheoKy_KinhPhi(int ID_lop)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[1];
                arrPara[0] = new SqlParameter("@ID_lop", ID_lop);

                DataTable objDTB = UDB.SelectTableSP("ACC_TongHopCongNo_KinhPhi_SinhVien", arrPara);
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //*****************************************HAM DUA VAO BIEN LAI THU NOP HOC PHI CUA THI SINH*****************************************************//
        public int Get_IDBienLai_ThuLePhi(int ID_thi_sinh, int Nam_tuyen_sinh, int Dot_thu, int Lan_thu, int Thu_chi)
        {
            // Five int inputs; unlike Get_ID_ThuKhacTheoHocKy, this lookup is keyed by ID_thi_sinh
            // and Nam_tuyen_sinh rather than ID_sv, Hoc_ky and Nam_hoc.
            try
            {
                SqlParameter[] arrPara = new SqlParameter[5];
                arrPara[0] = new SqlParameter("@ID_thi_sinh", ID_thi_sinh);
                arrPara[1] = new SqlParameter("@Nam_tuyen_sinh", Nam_tuyen_sinh);
                arrPara[2] = new SqlParameter("@Dot_thu", Dot_thu);
                arrPara[3] = new SqlParameter("@Lan_thu", Lan_thu);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);

                DataTable objDTB = UDB.SelectTableSP("TS_BienLaiThuTuyenSinh_Get_ID_bienlai", arrPara);

                // Returns 0 when no row comes back; otherwise the first cell is parsed after the
                // "0" prefix, as in the other int readers.
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same five values in the same slots as Get_IDBienLai_ThuLePhi but returns the
        /// whole table from a second procedure, so both can be called with identical arguments.
        /// </summary>
        public DataTable Get_BienLai_ThuLePhi(int ID_thi_sinh, int Nam_tuyen_sinh, int Dot_thu, int Lan_thu, int Thu_chi)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[5];
                arrPara[0] = new SqlParameter("@ID_thi_sinh", ID_thi_sinh);
                arrPara[1] = new SqlParameter("@Nam_tuyen_sinh", Nam_tuyen_sinh);
                arrPara[2] = new SqlParameter("@Dot_thu", Dot_thu);
                arrPara[3] = new SqlParameter("@Lan_thu", Lan_thu);
                arrPara[4] = new SqlParameter("@Thu_chi", Thu_chi);

                return UDB.SelectTableSP("TS_BienLaiThuTuyenSinh_Get_Bienlai", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Two-value query keyed by ID_thi_sinh and Nam_tuyen_sinh; the table is returned
        /// unchanged.
        /// </summary>
        public DataTable DanhSachKhoanNopLePhi_ThiSinh(int ID_thi_sinh, int Nam_tuyen_sinh)
        {
            try
            {
                SqlParameter[] arrPara = new SqlParameter[2];
                arrPara[0] = new SqlParameter("@ID_thi_sinh", ID_thi_sinh);
                arrPara[1] = new SqlParameter("@Nam_tuyen_sinh", Nam_tuyen_sinh);

                return UDB.SelectTableSP("TS_MucThuTuyenSinh_KhoanNop_LePhi_DanhSach", arrPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends 21 values taken from obj and returns the int the procedure puts in the first cell,
        /// or 0 when no row comes back.
        /// </summary>
        public int Insert_BienLaiThu_LePhi(BienLaiThu obj)
        {
            try
            {
                // 21 slots, indexes 0 to 20, all filled below; adding a field means raising this
                // size and using the next index.
                SqlParameter[] arrPara = new SqlParameter[21];
                arrPara[0] = new SqlParameter("@Hoc_ky", obj.Hoc_ky);
                arrPara[1] = new SqlParameter("@Nam_hoc", obj.Nam_hoc);
                arrPara[2] = new SqlParameter("@Dot_thu", obj.Dot_thu);
                arrPara[3] = new SqlParameter("@Lan_thu", obj.Lan_thu);
                // ID_sv is read through a cast to DanhSachSinhVien, so obj must be that type at
                // run time; otherwise an InvalidCastException is thrown and then rethrown by the
                // catch.
                arrPara[4] = new SqlParameter("@ID_sv", ((DanhSachSinhVien)obj).ID_sv);
                arrPara[5] = new SqlParameter("@Thu_chi", obj.Thu_chi);
                arrPara[6] = new SqlParameter("@So_phieu", obj.So_phieu);
                arrPara[7] = new SqlParameter("@Ngay_thu", obj.Ngay_thu);
                arrPara[8] = new SqlParameter("@Noi_dung", obj.Noi_dung);
                arrPara[9] = new SqlParameter("@So_tien", obj.So_tien);
                arrPara[10] = new SqlParameter("@So_tien_chu", obj.So_tien_chu);
                arrPara[11] = new SqlParameter("@Ngoai_te", obj.Ngoai_te);
                arrPara[12] = new SqlParameter("@Huy_phieu", obj.Huy_phieu);
                arrPara[13] = new SqlParameter("@Ghi_chu", obj.Ghi_chu);
                arrPara[14] = new SqlParameter("@Nguoi_thu", obj.Nguoi_thu);
                arrPara[15] = new SqlParameter("@Printed", obj.Printed);
                arrPara[16] = new SqlParameter("@Gian_thu", obj.Gian_thu);
                arrPara[17] = new SqlParameter("@So_phieu_main", obj.So_phieu_main);
                arrPara[18] = new SqlParameter("@So_phieu_header", obj.So_phieu_header);
                // ID_thi_sinh and Nam_tuyen_sinh come through the same cast as ID_sv and are
                // appended after the shared fields, in slots 19 and 20.
                arrPara[19] = new SqlParameter("@ID_thi_sinh", ((DanhSachSinhVien)obj).ID_thi_sinh);
                arrPara[20] = new SqlParameter("@Nam_tuyen_sinh", ((DanhSachSinhVien)obj).Nam_tuyen_sinh);

                DataTable objDTB = UDB.SelectTableSP("TS_BienLaiThuTuyenSinh_Insert", arrPara);

                // A result cell of 1234 is read as "01234" and returns 1234; an empty result or
                // empty cell returns 0.
                if (objDTB.Rows.Count > 0)
                    return Convert.ToInt32("0" + objDTB.Rows[0][0].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                // Cast, parse and database errors are all rethrown here alike.
                throw ex;
            }
        }
    }
}
