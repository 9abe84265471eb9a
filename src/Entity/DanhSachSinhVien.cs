/*
 * Receipt header plus the student, applicant and intake-year keys that the fee calls need.
 */
namespace ESS_Entity.Entity
{
    public class DanhSachSinhVien : BienLaiThu
    {
        public int ID_sv { get; set; }
        public int ID_thi_sinh { get; set; }
        public int Nam_tuyen_sinh { get; set; }
    }
}
