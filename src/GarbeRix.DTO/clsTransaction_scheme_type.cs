/*
 * Carries one scheme type; its ID_TYPESCHEMACOMPTABLE is also a column read from
 * Cinetpay_transactions.
 */
namespace GarbeRix.DTO
{
    public class clsTransaction_scheme_type : clsEntityBase
    {
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string tt_abbreviation { get; set; }
        public string tt_label_transaction_scheme_type { get; set; }
    }
}
