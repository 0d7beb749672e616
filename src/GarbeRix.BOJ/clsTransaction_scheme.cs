/*
 * Holds one transaction scheme row: id, label, ts_sens, ts_type_compte, the owning UserID, and
 * ID_TYPESCHEMACOMPTABLE, which matches the key of clsTransaction_scheme_type.
 */
namespace GarbeRix.BOJ
{
    public class clsTransaction_scheme
    {
        public string ts_Id_transaction_scheme { get; set; }
        public string ts_label_transaction_scheme { get; set; }
        public string ts_sens { get; set; }
        public string UserID { get; set; }
        public string ts_type_compte { get; set; }
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
