/*
 * Plain data class for a contact message: strings and one DateTime entry date.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTccontacte
    {
        public DateTime CT_DATESAISIE { get; set; }
        public string CT_EMAIL { get; set; }
        public string CT_IDCONTACT { get; set; }
        public string CT_MESSAGE { get; set; }
        public string CT_NOMETPRENOMS { get; set; }
        /// <summary>
        /// A string, not a bool, so any text may be stored.
        /// </summary>
        public string CT_PUBLIER { get; set; }
        public string CT_TELEPHONE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
