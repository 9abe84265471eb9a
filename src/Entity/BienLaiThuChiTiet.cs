/*
 * One receipt line: ID_bien_lai holds the ID returned when the header was inserted, alongside an
 * item ID and an amount.
 */
namespace ESS_Entity.Entity
{
    public class BienLaiThuChiTiet
    {
        public int ID_bien_lai { get; set; }
        public int ID_thu_chi { get; set; }
        public int ID_mon_tc { get; set; }
        public decimal So_tien { get; set; }
        public string Ghi_chu { get; set; }
        public int ID_khoi_chi { get; set; }
    }
}
