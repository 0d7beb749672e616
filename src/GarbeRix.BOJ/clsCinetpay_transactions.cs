/*
 * Plain data class for one payment transaction: strings for identifiers, status, token, URL and
 * message, a double amount and a DateTime creation time. It has no logic.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsCinetpay_transactions
    {
        public string id_cinetrans { get; set; }
        public string id_cinetpay { get; set; }
        public string id_utilisateur { get; set; }
        public string ID_TRANSFERTS { get; set; }
        /// <summary>
        /// A non-nullable double, so an unset amount reads 0 and cannot be told apart from a real
        /// zero.
        /// </summary>
        public double montant { get; set; }
        public string transaction_id { get; set; }
        public string payment_token { get; set; }
        public string payment_url { get; set; }
        /// <summary>
        /// Status, code and message are free strings; nothing here restricts their values.
        /// </summary>
        public string statuss { get; set; }
        public string code { get; set; }
        public string operator_id { get; set; }
        public string cel_phone_num { get; set; }
        public string api_response_id { get; set; }
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string payment_method { get; set; }
        public string messagess { get; set; }
        /// <summary>
        /// Reads DateTime.MinValue when never set.
        /// </summary>
        public DateTime created_at { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
