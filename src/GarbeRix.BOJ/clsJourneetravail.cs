/*
 * Plain data class of four strings and one DateTime for a working-day record.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsJourneetravail
    {
        public string AG_CODEAGENT { get; set; }
        public string AN_CODEANTENNE { get; set; }
        /// <summary>
        /// Reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime JT_DATEJOURNEETRAVAIL { get; set; }
        public string JT_STATUT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
