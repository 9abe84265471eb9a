/*
 * Receipt header fields as plain properties, with no logic. Insert_BienLaiThu_LePhi accepts this
 * type, but as LePhiTests shows it throws InvalidCastException unless given the subclass
 * DanhSachSinhVien.
 */
using System;

namespace ESS_Entity.Entity
{
    public class BienLaiThu
    {
        public int Hoc_ky { get; set; }
        /// <summary>
        /// Held as text such as 2026-2027, not as a number.
        /// </summary>
        public string Nam_hoc { get; set; }
        public int Dot_thu { get; set; }
        public int Lan_thu { get; set; }
        public int Thu_chi { get; set; }
        public int So_phieu { get; set; }
        public DateTime Ngay_thu { get; set; }
        public string Noi_dung { get; set; }
        public decimal So_tien { get; set; }
        public string So_tien_chu { get; set; }
        public bool Ngoai_te { get; set; }
        public bool Huy_phieu { get; set; }
        public string Ghi_chu { get; set; }
        public string Nguoi_thu { get; set; }
        public bool Printed { get; set; }
        public bool Gian_thu { get; set; }
        public int So_phieu_main { get; set; }
        public string So_phieu_header { get; set; }
    }
}
