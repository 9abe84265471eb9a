/*
 * A plain record of two integer IDs, a timestamp and a note, with no behaviour.
 */
using System;

namespace API.API
{
    public class HDDT_Log
    {
        public int ID_bien_lai { get; set; }
        public int inv_InvoiceAuth_id { get; set; }
        public DateTime Date_Insert { get; set; }
        public string Ghi_chu { get; set; }
    }
}
