/*
 * Plain data class for a client record: string identifiers, contact details and location keys,
 * plus one DateTime entry date. It has no logic.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTcclients
    {
        public string CL_ADRESSECLIENT { get; set; }
        public string CL_CODECLIENT { get; set; }
        public string CL_CODEPOSTALCLIENT { get; set; }
        /// <summary>
        /// The only non-string property; it reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime CL_DATESAISIE { get; set; }
        /// <summary>
        /// Email and phone are free strings; nothing here checks their format.
        /// </summary>
        public string CL_EMAILCLIENT { get; set; }
        public string CL_IDCLIENT { get; set; }
        public string CL_NOMPRENOMSCLIENT { get; set; }
        public string CL_TELEPHONECLIENT { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMMUNE { get; set; }
        public string ID_PAYS { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string ID_VILLE { get; set; }
        public string ST_CODESTATUTCLIENT { get; set; }
        public string TY_CODETYPECLIENT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
