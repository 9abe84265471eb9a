-- The SQL Server stand-in's stored procedures (see TdsServer.cs). A line "PROCEDURE name [name ...]" names
-- the procedures that share the body below it; a procedure's parameters are the @names its body uses.
-- "Paid" is what the view DaNop (tables.sql) holds: the lines of receipts that are not cancelled.

PROCEDURE TS_MucThuTuyenSinh_KhoanNop_LePhi_DanhSach
SELECT m.ID_thu_chi, m.So_tien,
    IFNULL((SELECT SUM(ct.So_tien) FROM BienLaiThuChiTiet ct JOIN BienLaiThu b ON b.ID_bien_lai = ct.ID_bien_lai
        WHERE b.Huy_phieu = 0 AND b.ID_thi_sinh = @ID_thi_sinh AND b.Nam_tuyen_sinh = m.Nam_tuyen_sinh AND ct.ID_thu_chi = m.ID_thu_chi), 0) AS Da_nop
FROM MucThuTuyenSinh m WHERE m.Nam_tuyen_sinh = @Nam_tuyen_sinh ORDER BY m.ID_thu_chi;

PROCEDURE TS_BienLaiThuTuyenSinh_Insert
INSERT INTO BienLaiThu (Hoc_ky, Nam_hoc, Dot_thu, Lan_thu, ID_sv, Thu_chi, So_phieu, Ngay_thu, Noi_dung, So_tien, So_tien_chu, Ngoai_te,
    Huy_phieu, Ghi_chu, Nguoi_thu, Printed, Gian_thu, So_phieu_main, So_phieu_header, ID_thi_sinh, Nam_tuyen_sinh)
VALUES (@Hoc_ky, @Nam_hoc, @Dot_thu, @Lan_thu, @ID_sv, @Thu_chi, @So_phieu, @Ngay_thu, @Noi_dung, @So_tien, @So_tien_chu, @Ngoai_te,
    @Huy_phieu, @Ghi_chu, @Nguoi_thu, @Printed, @Gian_thu, @So_phieu_main, @So_phieu_header, @ID_thi_sinh, @Nam_tuyen_sinh);
SELECT last_insert_rowid();

PROCEDURE TS_BienLaiThuTuyenSinh_ChiTiet_Insert
INSERT INTO BienLaiThuChiTiet (ID_bien_lai, ID_thu_chi, ID_mon_tc, So_tien, Ghi_chu, ID_khoi_thi)
VALUES (@ID_bien_lai, @ID_thu_chi, @ID_mon_tc, @So_tien, @Ghi_chu, @ID_khoi_thi);
SELECT last_insert_rowid();

PROCEDURE TS_BienLaiThuTuyenSinh_Get_ID_bienlai
SELECT ID_bien_lai FROM BienLaiThu WHERE Huy_phieu = 0 AND ID_thi_sinh = @ID_thi_sinh AND Nam_tuyen_sinh = @Nam_tuyen_sinh
    AND Dot_thu = @Dot_thu AND Lan_thu = @Lan_thu AND Thu_chi = @Thu_chi;

PROCEDURE TS_BienLaiThuTuyenSinh_Get_Bienlai
SELECT * FROM BienLaiThu WHERE Huy_phieu = 0 AND ID_thi_sinh = @ID_thi_sinh AND Nam_tuyen_sinh = @Nam_tuyen_sinh
    AND Dot_thu = @Dot_thu AND Lan_thu = @Lan_thu AND Thu_chi = @Thu_chi;

PROCEDURE TS_BienLaiThuTuyenSinh_HuyPhieu_Update
UPDATE BienLaiThu SET Huy_phieu = 1, Ly_do = @Ly_do, Nguoi_huy = @Nguoi_huy WHERE ID_bien_lai = @ID_bien_lai;

PROCEDURE ACC_BienLaiThuChiTiet_ThiLai_NC
SELECT * FROM BienLaiThuChiTiet WHERE ID_bien_lai = @ID_bien_lai;

PROCEDURE ACC_BienLaiThuThiLai_HuyPhieu_Update
UPDATE BienLaiThu SET Huy_phieu = 1, Ly_do = @Ly_do WHERE ID_bien_lai = @ID_bien_lai;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_HienThi_SoDuCuoiKy sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai
SELECT Hoc_ky, Nam_hoc, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Phai_nop - Da_nop) AS Con_no
FROM CongNo WHERE ID_sv = @ID_sv GROUP BY Nam_hoc, Hoc_ky ORDER BY Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHop_HocPhi_Xem
SELECT Hoc_ky, Nam_hoc, ID_thu_chi, Phai_nop, Da_nop, Phai_nop - Da_nop AS Con_no
FROM CongNo WHERE ID_sv = @ID_SV ORDER BY Nam_hoc, Hoc_ky, ID_thu_chi;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_HienThi_TheoKy
SELECT * FROM BienLaiThu WHERE Huy_phieu = 0 AND ID_sv = @ID_sv AND Hoc_ky = @Hoc_ky AND Nam_hoc = @Nam_hoc
    AND date(Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay) ORDER BY Ngay_thu;

PROCEDURE ACC_TongHopHocPhiSinhVien_HienThi_KyTruocKySau sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New
SELECT IFNULL(SUM(CASE WHEN Nam_hoc < @Nam_hoc OR Nam_hoc = @Nam_hoc AND Hoc_ky < @Hoc_ky THEN Phai_nop - Da_nop END), 0) AS Du_ky_truoc,
    IFNULL(SUM(CASE WHEN Nam_hoc = @Nam_hoc AND Hoc_ky = @Hoc_ky THEN Phai_nop END), 0) AS Phai_nop,
    IFNULL(SUM(CASE WHEN Nam_hoc = @Nam_hoc AND Hoc_ky = @Hoc_ky THEN Da_nop END), 0) AS Da_nop
FROM CongNo WHERE ID_sv = @ID_SV;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New_TheoDot sp_ACC_TongHopHocPhiSinhVien_HienThi_HienTai_TheoKy_New_TheoDot_LTTH
SELECT IFNULL(SUM(CASE WHEN Nam_hoc < @Nam_hoc OR Nam_hoc = @Nam_hoc AND Hoc_ky < @Hoc_ky THEN Phai_nop - Da_nop END), 0) AS Du_ky_truoc,
    IFNULL(SUM(CASE WHEN Nam_hoc = @Nam_hoc AND Hoc_ky = @Hoc_ky THEN Phai_nop END), 0) AS Phai_nop,
    IFNULL(SUM(CASE WHEN Nam_hoc = @Nam_hoc AND Hoc_ky = @Hoc_ky THEN Da_nop END), 0) AS Da_nop
FROM CongNo WHERE ID_sv = @ID_SV AND Dot = @Dot;

PROCEDURE ACC_TongHopHocPhiSinhVien_8Ky
SELECT * FROM (SELECT Hoc_ky, Nam_hoc, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Phai_nop - Da_nop) AS Con_no
    FROM CongNo WHERE ID_sv = @ID_sv AND (Nam_hoc < @Nam_hoc OR Nam_hoc = @Nam_hoc AND Hoc_ky <= @Hoc_ky)
    GROUP BY Nam_hoc, Hoc_ky ORDER BY Nam_hoc DESC, Hoc_ky DESC LIMIT 8)
ORDER BY Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHopHocPhiSinhVien_XemTheoHocPhan_Ixnebex ACC_TongHopHocPhiSinhVien_XemTheoHocPhan_LTTH
SELECT Hoc_ky, Nam_hoc, Ky_dang_ky, ID_mon_tc, So_tin_chi, So_tien FROM KhoanPhaiNop
WHERE ID_sv = @ID_SV AND ID_mon_tc IS NOT NULL ORDER BY Nam_hoc, Hoc_ky, ID_mon_tc;

PROCEDURE ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_LTTH ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_Reset ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_Reset_LTTH ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BLTH_PRO
SELECT Hoc_ky, Nam_hoc, SUM(So_tin_chi) AS So_tin_chi, SUM(So_tien) AS So_tien FROM KhoanPhaiNop
WHERE ID_sv = @ID_SV AND ID_mon_tc IS NOT NULL GROUP BY Nam_hoc, Hoc_ky ORDER BY Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BoSung ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_BoSung_LTTH ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_TheoKy ACC_TongHopHocPhiSinhVien_PhaiNop_TinChi_TheoKy_LTTH
SELECT Hoc_ky, Nam_hoc, SUM(So_tin_chi) AS So_tin_chi, SUM(So_tien) AS So_tien FROM KhoanPhaiNop
WHERE ID_sv = @ID_SV AND Ky_dang_ky = @Ky_dang_ky AND ID_mon_tc IS NOT NULL GROUP BY Nam_hoc, Hoc_ky ORDER BY Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHop_ThiLai_Main
SELECT b.ID_bien_lai, b.ID_sv, b.So_phieu, b.Ngay_thu, SUM(ct.So_tien) AS Tong_tien
FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv JOIN BienLaiThuChiTiet ct ON ct.ID_bien_lai = b.ID_bien_lai
WHERE b.Huy_phieu = 0 AND s.ID_he = @ID_he AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc
    AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
GROUP BY b.ID_bien_lai ORDER BY b.ID_bien_lai;

PROCEDURE ACC_TongHop_ThiLai_SUB
SELECT ct.* FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv JOIN BienLaiThuChiTiet ct ON ct.ID_bien_lai = b.ID_bien_lai
WHERE b.Huy_phieu = 0 AND s.ID_he = @ID_he AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc
    AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
ORDER BY ct.ID_bien_lai, ct.ID_bien_lai_chi_tiet;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_CongNo sp_ACC_TongHopHocPhiSinhVien_CongNo_LTTH
SELECT c.ID_sv, s.ID_lop, SUM(c.Phai_nop) AS Phai_nop, SUM(c.Da_nop) AS Da_nop, SUM(c.Phai_nop - c.Da_nop) AS Con_no
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0
GROUP BY c.ID_sv ORDER BY c.ID_sv;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_CongNo_TheoDot sp_ACC_TongHopHocPhiSinhVien_CongNo_TheoDot_LTTH
SELECT c.ID_sv, s.ID_lop, SUM(c.Phai_nop) AS Phai_nop, SUM(c.Da_nop) AS Da_nop, SUM(c.Phai_nop - c.Da_nop) AS Con_no
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND c.Dot = @Dot AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0
GROUP BY c.ID_sv ORDER BY c.ID_sv;

PROCEDURE sp_ACC_TongHopThuKhacSinhVien_CongNo
SELECT c.ID_sv, s.ID_lop, SUM(c.Phai_nop) AS Phai_nop, SUM(c.Da_nop) AS Da_nop, SUM(c.Phai_nop - c.Da_nop) AS Con_no
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND c.ID_thu_chi = @ID_thu_chi AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0
GROUP BY c.ID_sv ORDER BY c.ID_sv;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH_GOP
WITH t AS (SELECT c.ID_sv, s.ID_lop, c.Phai_nop, IFNULL((SELECT SUM(d.So_tien) FROM DaNop d WHERE d.ID_sv = c.ID_sv AND d.Hoc_ky = c.Hoc_ky
        AND d.Nam_hoc = c.Nam_hoc AND d.ID_thu_chi = c.ID_thu_chi AND date(d.Ngay_thu) BETWEEN date(@Ngay_bat_dau) AND date(@Ngay_tong_hop)), 0) AS Da_nop
    FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
    WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND c.Dot = @Dot AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0)
SELECT ID_sv, ID_lop, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Phai_nop - Da_nop) AS Con_no FROM t GROUP BY ID_sv ORDER BY ID_sv;

PROCEDURE ACC_TongHopHocPhiSinhVien_CongNo_TongHop_TuNgay_DenNgay_LTTH_GOP_TheoNganh
WITH t AS (SELECT s.ID_nganh, c.Phai_nop, IFNULL((SELECT SUM(d.So_tien) FROM DaNop d WHERE d.ID_sv = c.ID_sv AND d.Hoc_ky = c.Hoc_ky
        AND d.Nam_hoc = c.Nam_hoc AND d.ID_thu_chi = c.ID_thu_chi AND date(d.Ngay_thu) BETWEEN date(@Ngay_bat_dau) AND date(@Ngay_tong_hop)), 0) AS Da_nop
    FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
    WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND c.Dot = @Dot AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0)
SELECT ID_nganh, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Phai_nop - Da_nop) AS Con_no FROM t GROUP BY ID_nganh ORDER BY ID_nganh;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_LTTH
DELETE FROM CongNoTongHop WHERE Hoc_ky = @Hoc_ky AND Nam_hoc = @Nam_hoc AND Dieu_kien = @Dieu_kien
    AND date(Ngay_tong_hop) = date(@Ngay_tong_hop) AND Dot = @Dot;
INSERT INTO CongNoTongHop
SELECT @Hoc_ky, @Nam_hoc, @Dieu_kien, @Ngay_tong_hop, @Dot, ID_sv, SUM(Phai_nop), SUM(Da_nop), SUM(Phai_nop - Da_nop)
FROM (SELECT c.ID_sv, c.Phai_nop, IFNULL((SELECT SUM(d.So_tien) FROM DaNop d WHERE d.ID_sv = c.ID_sv AND d.Hoc_ky = c.Hoc_ky
        AND d.Nam_hoc = c.Nam_hoc AND d.ID_thu_chi = c.ID_thu_chi AND date(d.Ngay_thu) <= date(@Ngay_tong_hop)), 0) AS Da_nop
    FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv
    WHERE c.Hoc_ky = @Hoc_ky AND c.Nam_hoc = @Nam_hoc AND c.Dot = @Dot AND instr(',' || @Dieu_kien || ',', ',' || s.ID_lop || ',') > 0)
GROUP BY ID_sv;

PROCEDURE sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_Load sp_ACC_TongHopHocPhiSinhVien_CongNo_TongHop_Load_LTTH
SELECT ID_sv, Phai_nop, Da_nop, Con_no FROM CongNoTongHop WHERE Hoc_ky = @Hoc_ky AND Nam_hoc = @Nam_hoc AND Dieu_kien = @Dieu_kien
    AND date(Ngay_tong_hop) = date(@Ngay_tong_hop) AND Dot = @Dot ORDER BY ID_sv;

PROCEDURE ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhac ACC_BienLaiThu_HienThi_DanhSach_ThuKhac_TheoNgay ACC_BienLaiThu_HienThi_DanhSach_TuyenSinh_TheoNgay ACC_HienThi_DanhSach_ThuKhac_KhoanThu_TheoNgay
SELECT b.* FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv
WHERE b.Huy_phieu = 0 AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc AND b.Thu_chi = @Thu_chi
    AND instr(',' || @dsID_lop || ',', ',' || s.ID_lop || ',') > 0 AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
    AND EXISTS (SELECT 1 FROM BienLaiThuChiTiet ct WHERE ct.ID_bien_lai = b.ID_bien_lai AND ct.ID_thu_chi = @ID_thu_chi)
ORDER BY b.Ngay_thu, b.So_phieu;

PROCEDURE ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieuHuy ACC_BienLaiThu_HienThi_DanhSach_HocPhi_TheoNgay_SoPhieu_ThuKhacHuy
SELECT b.* FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv
WHERE b.Huy_phieu = 1 AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc AND b.Thu_chi = @Thu_chi
    AND instr(',' || @dsID_lop || ',', ',' || s.ID_lop || ',') > 0 AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
    AND EXISTS (SELECT 1 FROM BienLaiThuChiTiet ct WHERE ct.ID_bien_lai = b.ID_bien_lai AND ct.ID_thu_chi = @ID_thu_chi)
ORDER BY b.Ngay_thu, b.So_phieu;

PROCEDURE ACC_BienLaiThu_HienThi_DanhSach_ThuKhac ACC_BienLaiThu_HienThi_DanhSach_TuyenSinh
SELECT b.* FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv
WHERE b.Huy_phieu = 0 AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc AND b.Thu_chi = @Thu_chi
    AND instr(',' || @dsID_lop || ',', ',' || s.ID_lop || ',') > 0
    AND EXISTS (SELECT 1 FROM BienLaiThuChiTiet ct WHERE ct.ID_bien_lai = b.ID_bien_lai AND ct.ID_thu_chi = @ID_thu_chi)
ORDER BY b.Ngay_thu, b.So_phieu;

PROCEDURE ACC_BienLaiThu_HienThi_ThongKe_NopHocPhi_TheoNgay
SELECT b.ID_sv, SUM(ct.So_tien) AS So_tien
FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv JOIN BienLaiThuChiTiet ct ON ct.ID_bien_lai = b.ID_bien_lai
WHERE b.Huy_phieu = 0 AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc AND b.Thu_chi = @Thu_chi
    AND instr(',' || @dsID_lop || ',', ',' || s.ID_lop || ',') > 0 AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
    AND EXISTS (SELECT 1 FROM BienLaiThuChiTiet l WHERE l.ID_bien_lai = b.ID_bien_lai AND l.ID_thu_chi = @ID_thu_chi)
GROUP BY b.ID_sv ORDER BY b.ID_sv;

PROCEDURE ACC_BaoCaoTongHop_CacKhoanThu_TheoNgay
SELECT ct.ID_thu_chi, SUM(ct.So_tien) AS So_tien
FROM BienLaiThu b JOIN SinhVien s ON s.ID_sv = b.ID_sv JOIN BienLaiThuChiTiet ct ON ct.ID_bien_lai = b.ID_bien_lai
WHERE b.Huy_phieu = 0 AND b.Hoc_ky = @Hoc_ky AND b.Nam_hoc = @Nam_hoc AND b.Thu_chi = @Thu_chi
    AND instr(',' || @dsID_lop || ',', ',' || s.ID_lop || ',') > 0 AND date(b.Ngay_thu) BETWEEN date(@Tu_ngay) AND date(@Den_ngay)
    AND EXISTS (SELECT 1 FROM BienLaiThuChiTiet l WHERE l.ID_bien_lai = b.ID_bien_lai AND l.ID_thu_chi = @ID_thu_chi)
GROUP BY ct.ID_thu_chi ORDER BY ct.ID_thu_chi;

PROCEDURE ACC_BienLaiThuKhac_Get_ID
SELECT ID_bien_lai FROM BienLaiThu WHERE Huy_phieu = 0 AND ID_sv = @ID_sv AND Hoc_ky = @Hoc_ky AND Nam_hoc = @Nam_hoc
    AND Dot_thu = @Dot_thu AND Lan_thu = @Lan_thu AND Thu_chi = @Thu_chi;

PROCEDURE spACC_TongHopCongNoSinhVien
DELETE FROM CongNoTheoKy WHERE Loai = 0 AND ID_lop = @ID_lop;
INSERT INTO CongNoTheoKy SELECT 0, s.ID_lop, c.ID_sv, c.Hoc_ky, c.Nam_hoc, SUM(c.Phai_nop), SUM(c.Da_nop), SUM(c.Phai_nop - c.Da_nop)
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv WHERE s.ID_lop = @ID_lop GROUP BY c.ID_sv, c.Nam_hoc, c.Hoc_ky;
SELECT changes();

PROCEDURE ACC_TongHopCongNoHocPhiSinhVien
DELETE FROM CongNoTheoKy WHERE Loai = 1 AND ID_lop = @ID_lop;
INSERT INTO CongNoTheoKy SELECT 1, s.ID_lop, c.ID_sv, c.Hoc_ky, c.Nam_hoc, SUM(c.Phai_nop), SUM(c.Da_nop), SUM(c.Phai_nop - c.Da_nop)
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv WHERE s.ID_lop = @ID_lop AND c.ID_mon_tc IS NOT NULL GROUP BY c.ID_sv, c.Nam_hoc, c.Hoc_ky;
SELECT changes();

PROCEDURE ACC_TongHopCongNo_KinhPhi_SinhVien
DELETE FROM CongNoTheoKy WHERE Loai = 2 AND ID_lop = @ID_lop;
INSERT INTO CongNoTheoKy SELECT 2, s.ID_lop, c.ID_sv, c.Hoc_ky, c.Nam_hoc, SUM(c.Phai_nop), SUM(c.Da_nop), SUM(c.Phai_nop - c.Da_nop)
FROM CongNo c JOIN SinhVien s ON s.ID_sv = c.ID_sv WHERE s.ID_lop = @ID_lop AND c.ID_mon_tc IS NULL GROUP BY c.ID_sv, c.Nam_hoc, c.Hoc_ky;
SELECT changes();

PROCEDURE ACC_TongHopDanhSachCongNoHocPhiTheoKy
SELECT ID_lop, ID_sv, Hoc_ky, Nam_hoc, Phai_nop, Da_nop, Con_no FROM CongNoTheoKy
WHERE Loai = 1 AND instr(',' || @dsID_lop || ',', ',' || ID_lop || ',') > 0 ORDER BY ID_lop, ID_sv, Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHopDanhSachCongNoKinhPhiTheoKy
SELECT ID_lop, ID_sv, Hoc_ky, Nam_hoc, Phai_nop, Da_nop, Con_no FROM CongNoTheoKy
WHERE Loai = 2 AND instr(',' || @dsID_lop || ',', ',' || ID_lop || ',') > 0 ORDER BY ID_lop, ID_sv, Nam_hoc, Hoc_ky;

PROCEDURE ACC_TongHopCongNoHocPhiTheoKy
SELECT ID_lop, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Con_no) AS Con_no FROM CongNoTheoKy
WHERE Loai = 1 AND instr(',' || @dsID_lop || ',', ',' || ID_lop || ',') > 0 GROUP BY ID_lop ORDER BY ID_lop;

PROCEDURE ACC_TongHopCongNoKinhPhiTheoKy_DanhSach
SELECT ID_lop, SUM(Phai_nop) AS Phai_nop, SUM(Da_nop) AS Da_nop, SUM(Con_no) AS Con_no FROM CongNoTheoKy
WHERE Loai = 2 AND instr(',' || @dsID_lop || ',', ',' || ID_lop || ',') > 0 GROUP BY ID_lop ORDER BY ID_lop;

PROCEDURE STU_QuaTrinhVaoRa_SinhVien_HienThi
SELECT Ngay, Noi_dung FROM QuaTrinhVaoRa WHERE ID_sv = @ID_sv ORDER BY Ngay;

PROCEDURE ACC_HDDT_log_Insert
INSERT INTO HDDT_log (ID_bien_lai, inv_InvoiceAuth_id, Date_Insert, Ghi_chu) VALUES (@ID_bien_lai, @inv_InvoiceAuth_id, @Date_Insert, @Ghi_chu);
SELECT last_insert_rowid();

PROCEDURE ACC_KhoanNopKhac_HocKy_SinhVien_Load_List
SELECT ID_thu_chi, Phai_nop, Da_nop, Phai_nop - Da_nop AS Con_no FROM CongNo
WHERE ID_sv = @ID_sv AND Hoc_ky = @Hoc_ky AND Nam_hoc = @Nam_hoc AND ID_mon_tc IS NULL ORDER BY ID_thu_chi;

PROCEDURE ACC_BienLaiTongHopDaNopHocPhi_TheoKy_NC_ThuKhac
SELECT Hoc_ky, Nam_hoc, SUM(Da_nop) AS Da_nop FROM CongNo WHERE ID_sv = @ID_sv AND ID_mon_tc IS NULL
GROUP BY Nam_hoc, Hoc_ky ORDER BY Nam_hoc, Hoc_ky;

PROCEDURE ACC_ThongTinHoaDon_Insert
INSERT INTO ThongTinHoaDon (ID_bien_lai, Type, windowid, id, inv_InvoiceAuth_id, inv_invoiceType, inv_InvoiceCode_id,
    inv_invoiceSeries, inv_invoiceNumber, inv_invoiceName, inv_invoiceIssuedDate, inv_submittedDate, inv_contractNumber,
    inv_contractDate, inv_currencyCode, inv_exchangeRate, inv_invoiceNote, inv_adjustmentType, inv_originalInvoiceId,
    inv_additionalReferenceDes, inv_additionalReferenceDate, inv_buyerDisplayName, ma_dt, inv_buyerLegalName, inv_buyerTaxCode,
    inv_buyerAddressLine, inv_buyerEmail, inv_buyerBankAccount, inv_buyerBankName, inv_paymentMethodName, inv_sellerBankAccount,
    inv_sellerBankName, inv_discountAmount, trang_thai, user_new, date_new, user_edit, date_edit, ma_dvcs, database_code, ma_ct,
    signedDate, submittedDate, mau_hd, so_benh_an, sovb, ngayvb, ghi_chu, so_hd_dc, inv_originalId, signature, dieu_tri, ma1,
    inv_itemCode, inv_itemName, inv_unitCode, inv_unitName, inv_unitPrice, inv_quantity, inv_TotalAmountWithoutVat,
    inv_vatPercentage, inv_vatAmount, inv_TotalAmount, inv_invoiceNumber1, nguoi_ky, sobaomat, trang_thai_hd, in_chuyen_doi,
    ngay_ky, nguoi_in_cdoi, ngay_in_cdoi, inv_deliveryOrderNumber, inv_deliveryOrderDate, inv_deliveryBy,
    inv_transportationMethod, inv_fromWarehouseName, inv_toWarehouseName, inv_sobangke, inv_ngaybangke, key_api, hoadon68_id)
VALUES (@ID_bien_lai, @Type, @windowid, @id, @inv_InvoiceAuth_id, @inv_invoiceType, @inv_InvoiceCode_id, @inv_invoiceSeries,
    @inv_invoiceNumber, @inv_invoiceName, @inv_invoiceIssuedDate, @inv_submittedDate, @inv_contractNumber, @inv_contractDate,
    @inv_currencyCode, @inv_exchangeRate, @inv_invoiceNote, @inv_adjustmentType, @inv_originalInvoiceId,
    @inv_additionalReferenceDes, @inv_additionalReferenceDate, @inv_buyerDisplayName, @ma_dt, @inv_buyerLegalName,
    @inv_buyerTaxCode, @inv_buyerAddressLine, @inv_buyerEmail, @inv_buyerBankAccount, @inv_buyerBankName, @inv_paymentMethodName,
    @inv_sellerBankAccount, @inv_sellerBankName, @inv_discountAmount, @trang_thai, @user_new, @date_new, @user_edit, @date_edit,
    @ma_dvcs, @database_code, @ma_ct, @signedDate, @submittedDate, @mau_hd, @so_benh_an, @sovb, @ngayvb, @ghi_chu, @so_hd_dc,
    @inv_originalId, @signature, @dieu_tri, @ma1, @inv_itemCode, @inv_itemName, @inv_unitCode, @inv_unitName, @inv_unitPrice,
    @inv_quantity, @inv_TotalAmountWithoutVat, @inv_vatPercentage, @inv_vatAmount, @inv_TotalAmount, @inv_invoiceNumber1,
    @nguoi_ky, @sobaomat, @trang_thai_hd, @in_chuyen_doi, @ngay_ky, @nguoi_in_cdoi, @ngay_in_cdoi, @inv_deliveryOrderNumber,
    @inv_deliveryOrderDate, @inv_deliveryBy, @inv_transportationMethod, @inv_fromWarehouseName, @inv_toWarehouseName,
    @inv_sobangke, @inv_ngaybangke, @key_api, @hoadon68_id);
SELECT last_insert_rowid();
