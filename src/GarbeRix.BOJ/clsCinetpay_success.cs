/*
 * Plain data class for a payment success record: string identifiers and dates, and one nullable
 * amount.
 */
namespace GarbeRix.BOJ
{
    public class clsCinetpay_success
    {
        public string id_cinsuc { get; set; }
        public string id_cinetrans { get; set; }
        public string id_utilisateur { get; set; }
        /// <summary>
        /// Nullable, so a missing amount stays null instead of reading 0.
        /// </summary>
        public double? montant { get; set; }
        public string id_transaction { get; set; }
        public string moyen_paiement { get; set; }
        public string id_operateur { get; set; }
        /// <summary>
        /// Dates are strings here, and nothing enforces a format.
        /// </summary>
        public string date_paiement { get; set; }
        public string created_at { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
