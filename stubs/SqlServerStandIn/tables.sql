-- The SQL Server stand-in's tables (see TdsServer.cs), in their plainest form: only the columns that
-- procedures.sql uses. Declared types give the types of result columns.
CREATE TABLE SinhVien (ID_sv INT, ID_lop INT, ID_he INT, ID_nganh INT);
-- What a student owes: ID_mon_tc is the course module, NULL for another charge.
CREATE TABLE KhoanPhaiNop (ID_sv INT, Hoc_ky INT, Nam_hoc NVARCHAR, Dot INT, Ky_dang_ky INT, ID_thu_chi INT, ID_mon_tc INT, So_tin_chi INT, So_tien DECIMAL);
CREATE TABLE BienLaiThu (ID_bien_lai INTEGER PRIMARY KEY, Hoc_ky INT, Nam_hoc NVARCHAR, Dot_thu INT, Lan_thu INT, ID_sv INT, Thu_chi INT,
    So_phieu INT, Ngay_thu DATETIME, Noi_dung NVARCHAR, So_tien DECIMAL, So_tien_chu NVARCHAR, Ngoai_te BIT, Huy_phieu BIT, Ghi_chu NVARCHAR,
    Nguoi_thu NVARCHAR, Printed BIT, Gian_thu BIT, So_phieu_main INT, So_phieu_header NVARCHAR, ID_thi_sinh INT, Nam_tuyen_sinh INT,
    Ly_do NVARCHAR, Nguoi_huy NVARCHAR);
CREATE TABLE BienLaiThuChiTiet (ID_bien_lai_chi_tiet INTEGER PRIMARY KEY, ID_bien_lai INT, ID_thu_chi INT, ID_mon_tc INT, So_tien DECIMAL,
    Ghi_chu NVARCHAR, ID_khoi_thi INT);
CREATE TABLE MucThuTuyenSinh (Nam_tuyen_sinh INT, ID_thu_chi INT, So_tien DECIMAL);
CREATE TABLE QuaTrinhVaoRa (ID_sv INT, Ngay DATETIME, Noi_dung NVARCHAR);
CREATE TABLE CongNoTongHop (Hoc_ky INT, Nam_hoc NVARCHAR, Dieu_kien NVARCHAR, Ngay_tong_hop DATETIME, Dot INT, ID_sv INT,
    Phai_nop DECIMAL, Da_nop DECIMAL, Con_no DECIMAL);
-- Loai: 0 all charges, 1 course modules, 2 other charges.
CREATE TABLE CongNoTheoKy (Loai INT, ID_lop INT, ID_sv INT, Hoc_ky INT, Nam_hoc NVARCHAR, Phai_nop DECIMAL, Da_nop DECIMAL, Con_no DECIMAL);
CREATE TABLE HDDT_log (ID INTEGER PRIMARY KEY, ID_bien_lai INT, inv_InvoiceAuth_id INT, Date_Insert DATETIME, Ghi_chu NVARCHAR);
CREATE TABLE ThongTinHoaDon (ID_hoa_don INTEGER PRIMARY KEY, ID_bien_lai INT, Type INT, windowid NVARCHAR, id INT,
    inv_InvoiceAuth_id INT, inv_invoiceType NVARCHAR, inv_InvoiceCode_id INT, inv_invoiceSeries NVARCHAR,
    inv_invoiceNumber NVARCHAR, inv_invoiceName NVARCHAR, inv_invoiceIssuedDate DATETIME, inv_submittedDate DATETIME,
    inv_contractNumber NVARCHAR, inv_contractDate DATETIME, inv_currencyCode NVARCHAR, inv_exchangeRate DECIMAL,
    inv_invoiceNote NVARCHAR, inv_adjustmentType NVARCHAR, inv_originalInvoiceId INT, inv_additionalReferenceDes NVARCHAR,
    inv_additionalReferenceDate DATETIME, inv_buyerDisplayName NVARCHAR, ma_dt NVARCHAR, inv_buyerLegalName NVARCHAR,
    inv_buyerTaxCode NVARCHAR, inv_buyerAddressLine NVARCHAR, inv_buyerEmail NVARCHAR, inv_buyerBankAccount NVARCHAR,
    inv_buyerBankName NVARCHAR, inv_paymentMethodName NVARCHAR, inv_sellerBankAccount NVARCHAR, inv_sellerBankName NVARCHAR,
    inv_discountAmount DECIMAL, trang_thai NVARCHAR, user_new NVARCHAR, date_new DATETIME, user_edit NVARCHAR,
    date_edit DATETIME, ma_dvcs NVARCHAR, database_code NVARCHAR, ma_ct NVARCHAR, signedDate DATETIME, submittedDate DATETIME,
    mau_hd NVARCHAR, so_benh_an NVARCHAR, sovb NVARCHAR, ngayvb DATETIME, ghi_chu NVARCHAR, so_hd_dc NVARCHAR,
    inv_originalId INT, signature NVARCHAR, dieu_tri NVARCHAR, ma1 NVARCHAR, inv_itemCode NVARCHAR, inv_itemName NVARCHAR,
    inv_unitCode NVARCHAR, inv_unitName NVARCHAR, inv_unitPrice DECIMAL, inv_quantity DECIMAL, inv_TotalAmountWithoutVat DECIMAL,
    inv_vatPercentage DECIMAL, inv_vatAmount DECIMAL, inv_TotalAmount DECIMAL, inv_invoiceNumber1 NVARCHAR, nguoi_ky NVARCHAR,
    sobaomat NVARCHAR, trang_thai_hd NVARCHAR, in_chuyen_doi BIT, ngay_ky DATETIME, nguoi_in_cdoi NVARCHAR,
    ngay_in_cdoi DATETIME, inv_deliveryOrderNumber NVARCHAR, inv_deliveryOrderDate DATETIME, inv_deliveryBy NVARCHAR,
    inv_transportationMethod NVARCHAR, inv_fromWarehouseName NVARCHAR, inv_toWarehouseName NVARCHAR, inv_sobangke NVARCHAR,
    inv_ngaybangke DATETIME, key_api NVARCHAR, hoadon68_id INT);
-- Paid: the lines of receipts that are not cancelled.
CREATE VIEW DaNop AS SELECT b.ID_sv, b.Hoc_ky, b.Nam_hoc, b.Ngay_thu, ct.ID_thu_chi, ct.So_tien
    FROM BienLaiThu b JOIN BienLaiThuChiTiet ct ON ct.ID_bien_lai = b.ID_bien_lai WHERE b.Huy_phieu = 0;
-- What a student owes per term and fee item, with what is paid on it.
CREATE VIEW CongNo AS SELECT k.ID_sv, k.Hoc_ky, k.Nam_hoc, k.ID_thu_chi, k.Dot, k.ID_mon_tc, SUM(k.So_tien) AS Phai_nop,
    IFNULL((SELECT SUM(d.So_tien) FROM DaNop d WHERE d.ID_sv = k.ID_sv AND d.Hoc_ky = k.Hoc_ky AND d.Nam_hoc = k.Nam_hoc
        AND d.ID_thu_chi = k.ID_thu_chi), 0) AS Da_nop
    FROM KhoanPhaiNop k GROUP BY k.ID_sv, k.Hoc_ky, k.Nam_hoc, k.ID_thu_chi;
