/*
 * Data shapes only: OutputHoaDonDienTu wraps a single HoaDonDienTu in its data property, and
 * HoaDonDienTu carries one record's fields as settable properties. There is no logic, check or
 * computed value anywhere. Dates that may be absent are DateTime? and stay null when unset. The
 * int, decimal and bool properties cannot tell an unset value from 0 or false.
 */
using System;

namespace API.API
{
    public class OutputHoaDonDienTu
    {
        /// <summary>
        /// Null until assigned; the wrapper never creates the inner object itself.
        /// </summary>
        public HoaDonDienTu data { get; set; }
    }

    public class HoaDonDienTu
    {
        public int id { get; set; }
        public int hoadon68_id { get; set; }
        public string inv_invoiceType { get; set; }
        public int inv_InvoiceCode_id { get; set; }
        public string khieu { get; set; }
        public string shdon { get; set; }
        public string inv_invoiceName { get; set; }
        public DateTime? inv_invoiceIssuedDate { get; set; }
        public DateTime? inv_submittedDate { get; set; }
        public string inv_contractNumber { get; set; }
        public DateTime? inv_contractDate { get; set; }
        public string inv_currencyCode { get; set; }
        /// <summary>
        /// Defaults to 0, not 1, when never assigned, so a rate of 0 can mean the value was never
        /// set.
        /// </summary>
        public decimal inv_exchangeRate { get; set; }
        public string inv_invoiceNote { get; set; }
        public string inv_adjustmentType { get; set; }
        /// <summary>
        /// 0 when unset. inv_originalId below is a separate field, and nothing keeps the two in
        /// step.
        /// </summary>
        public int inv_originalInvoiceId { get; set; }
        public string inv_additionalReferenceDes { get; set; }
        public DateTime? inv_additionalReferenceDate { get; set; }
        public string inv_buyerDisplayName { get; set; }
        public string ma_dt { get; set; }
        public string inv_buyerLegalName { get; set; }
        public string inv_buyerTaxCode { get; set; }
        public string inv_buyerAddressLine { get; set; }
        public string inv_buyerEmail { get; set; }
        public string inv_buyerBankAccount { get; set; }
        public string inv_buyerBankName { get; set; }
        public string inv_paymentMethodName { get; set; }
        public string inv_sellerBankAccount { get; set; }
        public string inv_sellerBankName { get; set; }
        public decimal inv_discountAmount { get; set; }
        /// <summary>
        /// A string, so any status text is accepted; no set of allowed values is enforced here.
        /// </summary>
        public string trang_thai { get; set; }
        public string user_new { get; set; }
        public DateTime? date_new { get; set; }
        public string user_edit { get; set; }
        public DateTime? date_edit { get; set; }
        public string ma_dvcs { get; set; }
        public string database_code { get; set; }
        public string ma_ct { get; set; }
        /// <summary>
        /// Separate from ngay_ky and inv_submittedDate; nothing here links these dates.
        /// </summary>
        public DateTime? signedDate { get; set; }
        public DateTime? submittedDate { get; set; }
        public string mau_hd { get; set; }
        public string so_benh_an { get; set; }
        public string sovb { get; set; }
        public DateTime? ngayvb { get; set; }
        public string ghi_chu { get; set; }
        public string so_hd_dc { get; set; }
        public int inv_originalId { get; set; }
        public string signature { get; set; }
        public string dieu_tri { get; set; }
        public string ma1 { get; set; }
        public string inv_itemCode { get; set; }
        public string inv_itemName { get; set; }
        public string inv_unitCode { get; set; }
        public string inv_unitName { get; set; }
        /// <summary>
        /// Price, quantity, amounts, rate and total are independent. The class never derives
        /// inv_vatAmount or inv_TotalAmount from the others, so whoever fills them must keep them
        /// consistent.
        /// </summary>
        public decimal inv_unitPrice { get; set; }
        public decimal inv_quantity { get; set; }
        public decimal inv_TotalAmountWithoutVat { get; set; }
        public decimal inv_vatPercentage { get; set; }
        public decimal inv_vatAmount { get; set; }
        public decimal inv_TotalAmount { get; set; }
        public string inv_invoiceNumber1 { get; set; }
        public string nguoi_ky { get; set; }
        public string sobaomat { get; set; }
        public string trang_thai_hd { get; set; }
        public bool in_chuyen_doi { get; set; }
        public DateTime? ngay_ky { get; set; }
        public string nguoi_in_cdoi { get; set; }
        public DateTime? ngay_in_cdoi { get; set; }
        public string inv_deliveryOrderNumber { get; set; }
        public DateTime? inv_deliveryOrderDate { get; set; }
        public string inv_deliveryBy { get; set; }
        public string inv_transportationMethod { get; set; }
        public string inv_fromWarehouseName { get; set; }
        public string inv_toWarehouseName { get; set; }
        public string inv_sobangke { get; set; }
        public DateTime? inv_ngaybangke { get; set; }
        public string key_api { get; set; }
    }
}
