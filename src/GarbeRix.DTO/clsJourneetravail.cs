/*
 * Ties an agent code and an antenne code to JT_DATEJOURNEETRAVAIL, a date kept as a string, and to
 * a JT_STATUT.
 */
namespace GarbeRix.DTO
{
    public class clsJourneetravail : clsEntityBase
    {
        public string AG_CODEAGENT { get; set; }
        public string AN_CODEANTENNE { get; set; }
        public string JT_DATEJOURNEETRAVAIL { get; set; }
        public string JT_STATUT { get; set; }
    }
}
