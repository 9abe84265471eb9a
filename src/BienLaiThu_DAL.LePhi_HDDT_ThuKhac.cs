/*
 * Each method wraps one stored procedure and adds no logic of its own. It copies its arguments, or
 * an entity's properties, into a SqlParameter array and hands that array and the procedure name to
 * UDB. The insert methods call UDB.SelectTableSP and turn the first cell of the first returned row
 * into an int. The list and summary methods return the whole DataTable unchanged, and the cancel
 * method returns the int from UDB.ExecuteSP. The class keeps no fields here, so calls share no
 * state, and no call order is enforced; linked rows are tied together only by the ID_bien_lai the
 * caller passes in.
 */
using ESS_Entity.Entity;
using API.API;
using System;
using System.Data;
using System.Data.SqlClient;
using Connect_EDU;

namespace ESS_DAL.DBManager
{
    public partial class BienLaiThu_DAL
    {
        /// <summary>
        /// Adds one detail line to a receipt through TS_BienLaiThuTuyenSinh_ChiTiet_Insert. It
        /// returns the value the procedure selects in its first row and first column, or 0 when no
        /// row comes back.
        /// </summary>
        public int Insert_BienLaiThuChiTiet_LePhi(BienLaiThuChiTiet obj)
        {
            try
            {
                // The array length must equal the number of slots filled below. A slot left
                // unfilled stays null inside the array that is sent.
                SqlParameter[] para = new SqlParameter[6];
                para[0] = new SqlParameter("@ID_bien_lai", obj.ID_bien_lai);
                para[1] = new SqlParameter("@ID_thu_chi", obj.ID_thu_chi);
                para[2] = new SqlParameter("@ID_mon_tc", obj.ID_mon_tc);
                para[3] = new SqlParameter("@So_tien", obj.So_tien);
                para[4] = new SqlParameter("@Ghi_chu", obj.Ghi_chu);
                // The procedure's @ID_khoi_thi parameter takes the entity's ID_khoi_chi property,
                // so the two names differ at this one point.
                para[5] = new SqlParameter("@ID_khoi_thi", obj.ID_khoi_chi);

                DataTable dt = UDB.SelectTableSP("TS_BienLaiThuTuyenSinh_ChiTiet_Insert", para);
                if (dt.Rows.Count > 0)
                {
                    // Putting "0" in front means an empty cell or a DBNull (whose ToString is
                    // empty) parses as 0. For example, a cell holding 42 becomes "042" and then
                    // 42. Text with anything but digits, such as a minus sign, makes
                    // Convert.ToInt32 throw a FormatException.
                    return Convert.ToInt32("0" + dt.Rows[0][0].ToString());
                }
                else
                    return 0;

            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller, so a failed insert never returns 0
                // silently.
                throw ex;
            }
        }

        /// <summary>
        /// Marks a receipt as cancelled, passing the reason and the name of the user who cancelled
        /// it. The method passes on UDB.ExecuteSP's int without checking it, so any meaning of that
        /// number belongs to UDB and the procedure.
        /// </summary>
        public int Update_BienLaiThu_LePhi_HuyPhieu(int ID_bien_lai, string Ly_do, string Nguoi_huy)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[3];
                para[0] = new SqlParameter("@ID_bien_lai", ID_bien_lai);
                para[1] = new SqlParameter("@Ly_do", Ly_do);
                para[2] = new SqlParameter("@Nguoi_huy", Nguoi_huy);
                // Unlike the insert methods, this uses ExecuteSP and reads no result set.
                return UDB.ExecuteSP("TS_BienLaiThuTuyenSinh_HuyPhieu_Update", para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns, unchanged, the table STU_QuaTrinhVaoRa_SinhVien_HienThi produces for one
        /// student ID. The ID is a string here, while receipt IDs in this class are int.
        /// </summary>
        public DataTable HienThi_QuaTrinhVaoRa_SinhVien(String ID_sv)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[1];
                para[0] = new SqlParameter("@ID_sv", ID_sv);
                return UDB.SelectTableSP("STU_QuaTrinhVaoRa_SinhVien_HienThi", para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores an electronic invoice result against a receipt through ACC_ThongTinHoaDon_Insert.
        /// It sends 81 parameters: the receipt ID, iType and windowid, followed by 78 fields read
        /// from obj.data. It returns the first cell of the first row in the same way as the other
        /// inserts.
        /// </summary>
        public int Insert_BienLaiThu_HDDT(API.API.OutputHoaDonDienTu obj, int ID_bien_lai, int iType, string windowid)
        {
            try
            {
                // Indexes 0 to 80 are all filled, so any parameter added or removed must change
                // this length as well.
                SqlParameter[] para = new SqlParameter[81];
                para[0] = new SqlParameter("@ID_bien_lai", ID_bien_lai);
                para[1] = new SqlParameter("@Type", iType);
                para[2] = new SqlParameter("@windowid", windowid);
                // From here on every value is read through obj.data. If obj or obj.data is null, a
                // NullReferenceException is raised inside the try and passed on before any
                // database call is made.
                para[3] = new SqlParameter("@id", obj.data.id);
                // @inv_InvoiceAuth_id is filled from hoadon68_id, and the same value is sent again
                // as @hoadon68_id at the last index.
                para[4] = new SqlParameter("@inv_InvoiceAuth_id", obj.data.hoadon68_id);
                para[5] = new SqlParameter("@inv_invoiceType", obj.data.inv_invoiceType);
                para[6] = new SqlParameter("@inv_InvoiceCode_id", obj.data.inv_InvoiceCode_id);
                // The procedure's series and number parameters take their values from the khieu
                // and shdon properties, not from properties with matching names.
                para[7] = new SqlParameter("@inv_invoiceSeries", obj.data.khieu);
                para[8] = new SqlParameter("@inv_invoiceNumber", obj.data.shdon);
                para[9] = new SqlParameter("@inv_invoiceName", obj.data.inv_invoiceName);
                para[10] = new SqlParameter("@inv_invoiceIssuedDate", obj.data.inv_invoiceIssuedDate);
                para[11] = new SqlParameter("@inv_submittedDate", obj.data.inv_submittedDate);
                para[12] = new SqlParameter("@inv_contractNumber", obj.data.inv_contractNumber);
                para[13] = new SqlParameter("@inv_contractDate", obj.data.inv_contractDate);
                para[14] = new SqlParameter("@inv_currencyCode", obj.data.inv_currencyCode);
                para[15] = new SqlParameter("@inv_exchangeRate", obj.data.inv_exchangeRate);
                para[16] = new SqlParameter("@inv_invoiceNote", obj.data.inv_invoiceNote);
                para[17] = new SqlParameter("@inv_adjustmentType", obj.data.inv_adjustmentType);
                para[18] = new SqlParameter("@inv_originalInvoiceId", obj.data.inv_originalInvoiceId);
                para[19] = new SqlParameter("@inv_additionalReferenceDes", obj.data.inv_additionalReferenceDes);
                para[20] = new SqlParameter("@inv_additionalReferenceDate", obj.data.inv_additionalReferenceDate);
                para[21] = new SqlParameter("@inv_buyerDisplayName", obj.data.inv_buyerDisplayName);
                para[22] = new SqlParameter("@ma_dt", obj.data.ma_dt);
                para[23] = new SqlParameter("@inv_buyerLegalName", obj.data.inv_buyerLegalName);
                para[24] = new SqlParameter("@inv_buyerTaxCode", obj.data.inv_buyerTaxCode);
                para[25] = new SqlParameter("@inv_buyerAddressLine", obj.data.inv_buyerAddressLine);
                para[26] = new SqlParameter("@inv_buyerEmail", obj.data.inv_buyerEmail);
                para[27] = new SqlParameter("@inv_buyerBankAccount", obj.data.inv_buyerBankAccount);
                para[28] = new SqlParameter("@inv_buyerBankName", obj.data.inv_buyerBankName);
                para[29] = new SqlParameter("@inv_paymentMethodName", obj.data.inv_paymentMethodName);
                para[30] = new SqlParameter("@inv_sellerBankAccount", obj.data.inv_sellerBankAccount);
                para[31] = new SqlParameter("@inv_sellerBankName", obj.data.inv_sellerBankName);
                para[32] = new SqlParameter("@inv_discountAmount", obj.data.inv_discountAmount);
                para[33] = new SqlParameter("@trang_thai", obj.data.trang_thai);
                para[34] = new SqlParameter("@user_new", obj.data.user_new);
                para[35] = new SqlParameter("@date_new", obj.data.date_new);
                para[36] = new SqlParameter("@user_edit", obj.data.user_edit);
                para[37] = new SqlParameter("@date_edit", obj.data.date_edit);
                para[38] = new SqlParameter("@ma_dvcs", obj.data.ma_dvcs);
                para[39] = new SqlParameter("@database_code", obj.data.database_code);
                para[40] = new SqlParameter("@ma_ct", obj.data.ma_ct);
                para[41] = new SqlParameter("@signedDate", obj.data.signedDate);
                para[42] = new SqlParameter("@submittedDate", obj.data.submittedDate);
                para[43] = new SqlParameter("@mau_hd", obj.data.mau_hd);
                para[44] = new SqlParameter("@so_benh_an", obj.data.so_benh_an);
                para[45] = new SqlParameter("@sovb", obj.data.sovb);
                para[46] = new SqlParameter("@ngayvb", obj.data.ngayvb);
                para[47] = new SqlParameter("@ghi_chu", obj.data.ghi_chu);
                para[48] = new SqlParameter("@so_hd_dc", obj.data.so_hd_dc);
                para[49] = new SqlParameter("@inv_originalId", obj.data.inv_originalId);
                para[50] = new SqlParameter("@signature", obj.data.signature);
                para[51] = new SqlParameter("@dieu_tri", obj.data.dieu_tri);
                para[52] = new SqlParameter("@ma1", obj.data.ma1);
                para[53] = new SqlParameter("@inv_itemCode", obj.data.inv_itemCode);
                para[54] = new SqlParameter("@inv_itemName", obj.data.inv_itemName);
                para[55] = new SqlParameter("@inv_unitCode", obj.data.inv_unitCode);
                para[56] = new SqlParameter("@inv_unitName", obj.data.inv_unitName);
                para[57] = new SqlParameter("@inv_unitPrice", obj.data.inv_unitPrice);
                para[58] = new SqlParameter("@inv_quantity", obj.data.inv_quantity);
                para[59] = new SqlParameter("@inv_TotalAmountWithoutVat", obj.data.inv_TotalAmountWithoutVat);
                para[60] = new SqlParameter("@inv_vatPercentage", obj.data.inv_vatPercentage);
                para[61] = new SqlParameter("@inv_vatAmount", obj.data.inv_vatAmount);
                para[62] = new SqlParameter("@inv_TotalAmount", obj.data.inv_TotalAmount);
                para[63] = new SqlParameter("@inv_invoiceNumber1", obj.data.inv_invoiceNumber1);
                para[64] = new SqlParameter("@nguoi_ky", obj.data.nguoi_ky);
                para[65] = new SqlParameter("@sobaomat", obj.data.sobaomat);
                para[66] = new SqlParameter("@trang_thai_hd", obj.data.trang_thai_hd);
                para[67] = new SqlParameter("@in_chuyen_doi", obj.data.in_chuyen_doi);
                para[68] = new SqlParameter("@ngay_ky", obj.data.ngay_ky);
                para[69] = new SqlParameter("@nguoi_in_cdoi", obj.data.nguoi_in_cdoi);
                para[70] = new SqlParameter("@ngay_in_cdoi", obj.data.ngay_in_cdoi);
                para[71] = new SqlParameter("@inv_deliveryOrderNumber", obj.data.inv_deliveryOrderNumber);
                para[72] = new SqlParameter("@inv_deliveryOrderDate", obj.data.inv_deliveryOrderDate);
                para[73] = new SqlParameter("@inv_deliveryBy", obj.data.inv_deliveryBy);
                para[74] = new SqlParameter("@inv_transportationMethod", obj.data.inv_transportationMethod);
                para[75] = new SqlParameter("@inv_fromWarehouseName", obj.data.inv_fromWarehouseName);
                para[76] = new SqlParameter("@inv_toWarehouseName", obj.data.inv_toWarehouseName);
                para[77] = new SqlParameter("@inv_sobangke", obj.data.inv_sobangke);
                para[78] = new SqlParameter("@inv_ngaybangke", obj.data.inv_ngaybangke);
                para[79] = new SqlParameter("@key_api", obj.data.key_api);
                para[80] = new SqlParameter("@hoadon68_id", obj.data.hoadon68_id);

                // The parameters are bound by name, so their order in the array does not have to
                // match the procedure's order.
                DataTable dt = UDB.SelectTableSP("ACC_ThongTinHoaDon_Insert", para);
                if (dt.Rows.Count > 0)
                {
                    // The same parse as in the detail insert: an empty cell or DBNull gives 0, and
                    // non-digit text throws.
                    return Convert.ToInt32("0" + dt.Rows[0][0].ToString());
                }
                else
                    return 0;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one log row that links a receipt ID to an invoice ID, with a date and a note,
        /// through ACC_HDDT_log_Insert. It returns the first selected cell as an int, or 0 when
        /// there is no row.
        /// </summary>
        public int Insert_BienLaiThu_HDDT_Log(API.API.HDDT_Log obj)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[4];
                para[0] = new SqlParameter("@ID_bien_lai", obj.ID_bien_lai);
                para[1] = new SqlParameter("@inv_InvoiceAuth_id", obj.inv_InvoiceAuth_id);
                // The date comes from the HDDT_Log object as it is. This method does not stamp the
                // current time.
                para[2] = new SqlParameter("@Date_Insert", obj.Date_Insert);
                para[3] = new SqlParameter("@Ghi_chu", obj.Ghi_chu);

                DataTable dt = UDB.SelectTableSP("ACC_HDDT_log_Insert", para);
                if (dt.Rows.Count > 0)
                {
                    // A first cell that is empty or DBNull gives 0, the same result as an empty
                    // table, so the caller cannot tell these two cases apart.
                    return Convert.ToInt32("0" + dt.Rows[0][0].ToString());
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists, for one student in one term (Hoc_ky) of one year (Nam_hoc), the rows returned by
        /// ACC_KhoanNopKhac_HocKy_SinhVien_Load_List. Nam_hoc is passed as a string, so its format
        /// is whatever the procedure expects.
        /// </summary>
        public DataTable Load_KhoanNopKhac_HocKy_List(int Hoc_ky, string Nam_hoc, string ID_sv)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[3];
                para[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                para[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                para[2] = new SqlParameter("@ID_sv", ID_sv);

                return UDB.SelectTableSP("ACC_KhoanNopKhac_HocKy_SinhVien_Load_List", para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the per-term paid summary table for a single student. The student ID is the only
        /// filter sent.
        /// </summary>
        public DataTable TongHopDaNopHocPhi_TheoKy_ThuKhac(string ID_sv)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[1];
                para[0] = new SqlParameter("@ID_sv", ID_sv);

                return UDB.SelectTableSP("ACC_BienLaiTongHopDaNopHocPhi_TheoKy_NC_ThuKhac", para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a class-level summary of other-fee debts for one term and one fee item.
        /// </summary>
        public DataTable TongHop_DanhSach_NopThuKhac_HocKy(int Hoc_ky, string Nam_hoc, string ID_lops, int ID_thu_chi)
        {
            try
            {
                SqlParameter[] para = new SqlParameter[4];
                para[0] = new SqlParameter("@Hoc_ky", Hoc_ky);
                para[1] = new SqlParameter("@Nam_hoc", Nam_hoc);
                // The ID_lops argument is sent under the name @Dieu_kien. The string goes to the
                // procedure as a single value, and this method does not split or check it.
                para[2] = new SqlParameter("@Dieu_kien", ID_lops);
                para[3] = new SqlParameter("@ID_thu_chi", ID_thu_chi);
                return UDB.SelectTableSP("sp_ACC_TongHopThuKhacSinhVien_CongNo", para);
            }
            catch (Exception ex)
            {
                // Like every method in this class, it passes any failure to the caller instead of
                // returning an empty table.
                throw ex;
            }
        }
    }
}
