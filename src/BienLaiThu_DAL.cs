/*
 * Runs named stored procedures for the receipt, fee-summary, debt and retake lookups listed below,
 * mostly for reading. Each public method builds a fresh SqlParameter array from its own arguments
 * and passes it with a fixed procedure name to UDB.SelectTableSP, which yields a DataTable. Three
 * methods use UDB.ExecuteSP instead, which yields an int: the _HuyPhieu update and the two
 * CongNo_TongHop writes. The methods shown keep no fields and do not call one another, so no call
 * order among them is required. Many come in pairs where the _LTTH variant takes the same
 * arguments and only names a different procedure.
 */
using System;
using Connect_EDU;
using System.Data.SqlClient;
using System.Data;
namespace ESS_DAL.DBManager
{
    public partial class BienLaiThu_DAL
    {
        /// <summary>
        /// Reads the rows that ACC_BienLaiThuChiTiet_ThiLai_NC returns for one ID_bien_lai. The int
        /// is wrapped in a SqlParameter whose SqlDbType is inferred from the boxed value, giving
        /// Int. The table comes back unchanged from SelectTableSP.
        /// </summary>
        public DataTable Load_BienLaiThuChiTiet_ThiLai(int ID_bien_lai)
        {
            try
            {
                // ID_bien_lai is a variable, not the literal 0, so this binds to the
                // SqlParameter(string, object) overload. A literal 0 here would select the
                // (string, SqlDbType) overload and send no value at all.
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_bien_lai", ID_bien_lai)
                                           };
                return UDB.SelectTableSP("ACC_BienLaiThuChiTiet_ThiLai_NC", arrSqlPara);
            }
            catch (Exception ex)
            {
                // Any failure from building the parameters or running the procedure leaves the
                // method through this rethrow. Nothing is handled here, and every other method in
                // the class repeats the same pattern.
                throw ex;
            }
        }

        /// <summary>
        /// Writes rather than reads: it sends ID_bien_lai and the Ly_do text to
        /// ACC_BienLaiThuThiLai_HuyPhieu_Update through ExecuteSP. The int that ExecuteSP gives
        /// back is returned as is.
        /// </summary>
        public int Update_BienLaiThuThiLai_HuyPhieu(int ID_bien_lai, string Ly_do)
        {
            try
            {
                // A null Ly_do leaves the parameter's Value as null rather than DBNull.Value.
                // ADO.NET treats that as an omitted argument, so the procedure's declared default
                // applies, or the call fails if it has none; it does not receive SQL NULL.
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_bien_lai", ID_bien_lai),
                                               new SqlParameter("@Ly_do", Ly_do),                                               
                                           };
                return UDB.ExecuteSP("ACC_BienLaiThuThiLai_HuyPhieu_Update", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ID_sv is a string, so the parameter type inferred from it is NVarChar whatever type the
        /// procedure declares. The same holds for every ID_sv argument in this class.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoDuCuoiKy(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_sv", ID_sv),
                                           };
                // The only difference from TongHopHocPhiSinhVien_HienTai is the procedure called;
                // both send the single @ID_sv parameter.
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_SoDuCuoiKy", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TongHopHocPhiSinhVien_HienTai(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_sv", ID_sv),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds a term and a date window on top of ID_sv. Tu_ngay and Den_ngay are passed through
        /// without any check here that Tu_ngay falls on or before Den_ngay, so any such rule rests
        /// with the procedure.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_HienTai_TheoKy(string ID_sv, int Hoc_ky, string Nam_hoc, DateTime Tu_ngay,DateTime Den_ngay)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_sv", ID_sv),
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Tu_ngay",Tu_ngay),
                                               new SqlParameter("@Den_ngay",Den_ngay),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_TheoKy", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable HocPhan_DangKy_SinhVien(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV", ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_XemTheoHocPhan_Ixnebex", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Takes the same argument and parameter as HocPhan_DangKy_SinhVien; only the procedure
        /// name ends in _LTTH.
        /// </summary>
        public DataTable HocPhan_DangKy_SinhVien_LTTH(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV", ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_XemTheoHocPhan_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable CacKhoanThu_TheoKyNamHoc(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV", ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHop_HocPhi_Xem", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Filters by Hoc_ky, Nam_hoc, the Tu_ngay/Den_ngay window and ID_he rather than by ID_sv.
        /// TongHop_ThiLai_Ky_Sub below sends exactly these five parameters to
        /// ACC_TongHop_ThiLai_SUB, so both tables can be fetched with one set of arguments.
        /// </summary>
        public DataTable TongHop_ThiLai_Ky(int Hoc_ky, string Nam_hoc,DateTime Tu_ngay, DateTime Den_ngay, int ID_he)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Tu_ngay",Tu_ngay),
                                               new SqlParameter("@Den_ngay",Den_ngay),
                                               new SqlParameter("@ID_he",ID_he),
                                           };
                return UDB.SelectTableSP("ACC_TongHop_ThiLai_Main", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The argument list and parameter array match TongHop_ThiLai_Ky field for field; only the
        /// procedure name differs.
        /// </summary>
        public DataTable TongHop_ThiLai_Ky_Sub(int Hoc_ky, string Nam_hoc, DateTime Tu_ngay, DateTime Den_ngay, int ID_he)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Tu_ngay",Tu_ngay),
                                               new SqlParameter("@Den_ngay",Den_ngay),
                                               new SqlParameter("@ID_he",ID_he),
                                           };
                return UDB.SelectTableSP("ACC_TongHop_ThiLai_SUB", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public DataTable TongHopHocPhiSinhVien_KyTruocKySau(string ID_sv, int Hoc_ky,string Nam_hoc)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_HienThi_KyTruocKySau", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same three arguments as TongHopHocPhiSinhVien_KyTruocKySau but calls
        /// sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy. The method name and the procedure
        /// name do not share the same suffix.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_KyTruocKySau_TheoKy(string ID_sv, int Hoc_ky, string Nam_hoc)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New(string ID_sv, int Hoc_ky,string Nam_hoc)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable TongHopHocPhiSinhVien_CongNo(int Hoc_ky, string Nam_hoc, string Dieu_kien)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of TongHopHocPhiSinhVien_CongNo with identical Hoc_ky, Nam_hoc and
        /// Dieu_kien parameters.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_LTTH(int Hoc_ky, string Nam_hoc, string Dieu_kien)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes through ExecuteSP, sending Hoc_ky, Nam_hoc, Dieu_kien, Ngay_tong_hop and Dot to
        /// the _TongHop procedure. The _Load methods further down take exactly these five
        /// arguments.
        /// </summary>
        public int TongHopHocPhiSinhVien_CongNo_TongHop(int Hoc_ky, string Nam_hoc, string Dieu_kien,DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Ngay_tong_hop",Ngay_tong_hop),
                                               new SqlParameter("@Dot", Dot)
                                           };
                // The int comes straight from UDB.ExecuteSP; this method puts no meaning on it.
                return UDB.ExecuteSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of the write above with the same five parameters, also returning
        /// ExecuteSP's int.
        /// </summary>
        public int TongHopHocPhiSinhVien_CongNo_TongHop_LTTH(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Ngay_tong_hop",Ngay_tong_hop),
                                               new SqlParameter("@Dot", Dot)
                                           };
                return UDB.ExecuteSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds Ngay_bat_dau ahead of Ngay_tong_hop, for six parameters. Unlike the _TongHop
        /// methods above, which share the other five arguments, this one reads through
        /// SelectTableSP.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_bat_dau, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Ngay_bat_dau", Ngay_bat_dau),
                                               new SqlParameter("@Ngay_tong_hop",Ngay_tong_hop),
                                               new SqlParameter("@Dot",Dot)
                                           };
                // Returns the table from the _TuNgay_DenNgay_LTTH procedure. Ngay_bat_dau and
                // Ngay_tong_hop are not checked against each other here.
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _GOP variant taking the same six arguments. Its procedure name has no sp_ prefix, so the
        /// exact string must be kept when editing.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH_GOP(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_bat_dau, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara = {
                                                new SqlParameter("@Hoc_ky",Hoc_ky),
                                                new SqlParameter("@Nam_hoc",Nam_hoc),
                                                new SqlParameter("@Dieu_kien",Dieu_kien),
                                                new SqlParameter("@Ngay_bat_dau", Ngay_bat_dau),
                                                new SqlParameter("@Ngay_tong_hop",Ngay_tong_hop),
                                                new SqlParameter("@Dot",Dot)
                                            };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH_GOP", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _TheoNganh variant of the _GOP read with the same six parameters in the same order.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TongHop_TheoNgay_LTTH_GOP_TheoNganh(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_bat_dau, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara = {
                                                new SqlParameter("@Hoc_ky",Hoc_ky),
                                                new SqlParameter("@Nam_hoc",Nam_hoc),
                                                new SqlParameter("@Dieu_kien",Dieu_kien),
                                                new SqlParameter("@Ngay_bat_dau", Ngay_bat_dau),
                                                new SqlParameter("@Ngay_tong_hop",Ngay_tong_hop),
                                                new SqlParameter("@Dot",Dot)
                                            };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH_GOP_TheoNganh", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read counterpart taking exactly the five arguments of
        /// TongHopHocPhiSinhVien_CongNo_TongHop, including Ngay_tong_hop and Dot.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TongHop_Load(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Ngay_tong_hop", Ngay_tong_hop),
                                               new SqlParameter("@Dot",Dot)
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_Load", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of the _Load read with the same five parameters.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TongHop_Load_LTTH(int Hoc_ky, string Nam_hoc, string Dieu_kien, DateTime Ngay_tong_hop, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Ngay_tong_hop", Ngay_tong_hop),
                                               new SqlParameter("@Dot",Dot)
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_Load_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Drops the date: it filters by Hoc_ky, Nam_hoc, Dieu_kien and Dot only.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TheoDot(int Hoc_ky, string Nam_hoc, string Dieu_kien, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Dot",Dot)
                                           };
                // Dot is an int variable, so like the other int arguments it is inferred as Int.
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TheoDot", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of TongHopHocPhiSinhVien_CongNo_TheoDot with the same four parameters.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_CongNo_TheoDot_LTTH(int Hoc_ky, string Nam_hoc, string Dieu_kien, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@Dieu_kien",Dieu_kien),
                                               new SqlParameter("@Dot",Dot)
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_CongNo_TheoDot_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        

        public DataTable TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New_TheoDot(string ID_sv, int Hoc_ky, string Nam_hoc, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@ID_SV",ID_sv),
                                               new SqlParameter("@Dot" , Dot),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New_TheoDot", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of the method above with the same four parameters.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_KyTruocKySau_TheoKy_New_TheoDot_LTTH(string ID_sv, int Hoc_ky, string Nam_hoc, int Dot)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@Hoc_ky",Hoc_ky),
                                               new SqlParameter("@Nam_hoc",Nam_hoc),
                                               new SqlParameter("@ID_SV",ID_sv),
                                               new SqlParameter("@Dot" , Dot),
                                           };
                return UDB.SelectTableSP("sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New_TheoDot_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads by ID_sv alone from ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi. The _BoSung, _Reset
        /// and _BLTH methods below also go through SelectTableSP and return a DataTable, including
        /// _Reset.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_LTTH(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds Ky_dang_ky as an int next to ID_sv; no range check is made here before it is sent.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_BoSung(string ID_sv,int Ky_dang_ky)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                               new SqlParameter("@Ky_dang_ky",Ky_dang_ky),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BoSung", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _LTTH counterpart of the _BoSung read with the same two parameters.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_BoSung_LTTH(string ID_sv, int Ky_dang_ky)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                               new SqlParameter("@Ky_dang_ky",Ky_dang_ky),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BoSung_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The _Reset read takes only ID_sv and, despite its name, uses SelectTableSP, not
        /// ExecuteSP. It hands back a table, not an int.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_Reset(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_Reset", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_Reset_LTTH(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_Reset_LTTH", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The method name ends in _BLTH, but the procedure it calls is
        /// ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BLTH_PRO.
        /// </summary>
        public DataTable TongHopHocPhiSinhVien_SoTienNop_TinChi_BLTH(string ID_sv)
        {
            try
            {
                SqlParameter[] arrSqlPara ={
                                               new SqlParameter("@ID_SV",ID_sv),
                                           };
                // The _PRO procedure takes the same single @ID_SV parameter as the other TinChi
                // reads.
                return UDB.SelectTableSP("ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BLTH_PRO", arrSqlPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
