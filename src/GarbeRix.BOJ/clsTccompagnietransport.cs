/*
 * Plain data class for a transport company: string identifiers and contact details, and one
 * DateTime entry date.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTccompagnietransport
    {
        /// <summary>
        /// Reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime DATESAISIE_COMPAGNIETRANSPORT { get; set; }
        public string EMAIL_COMPAGNIETRANSPORT { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMPAGNIETRANSPORT { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string LIBELLE_COMPAGNIETRANSPORT { get; set; }
        public string NOMREPRESENTANT_COMPAGNIETRANSPORT { get; set; }
        public string TELEPHONE_COMPAGNIETRANSPORT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
