-- The SQL Server stand-in's stored procedures (see TdsServer.cs). A line "PROCEDURE name [name ...]" names
-- the procedures that share the body below it; a procedure's parameters are the @names its body uses.
-- "Paid" is what the view DaNop holds: the lines of receipts that are not cancelled.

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
