/*
 * Pairs ID_TYPESCHEMACOMPTABLE with an abbreviation and a label; clsTransaction_scheme carries the
 * same-named property.
 */
namespace GarbeRix.BOJ
{
    public class clsTransaction_scheme_type
    {
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string tt_abbreviation { get; set; }
        public string tt_label_transaction_scheme_type { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
