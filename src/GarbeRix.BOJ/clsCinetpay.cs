/*
 * Plain data class of nine string properties holding gateway settings and customer location
 * fields, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsCinetpay
    {
        public string id_cinetpay { get; set; }
        public string CountryID { get; set; }
        /// <summary>
        /// Kept as plain text in a public property and copied wherever the object goes.
        /// </summary>
        public string apikey { get; set; }
        public string currency { get; set; }
        public string site_id { get; set; }
        public string customer_country { get; set; }
        public string customer_state { get; set; }
        public string customer_zip_code { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
