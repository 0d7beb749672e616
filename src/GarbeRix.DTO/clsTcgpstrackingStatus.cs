/*
 * Holds a transfer status code and label plus ST_STATUT, all strings; no logic.
 */
namespace GarbeRix.DTO
{
    public class clsTcgpstrackingStatus : clsEntityBase
    {
        public string ST_CODESTATUTTRANSFERT { get; set; }
        public string ST_LIBELLESTATUTTRANSFERT { get; set; }
        public string ST_STATUT { get; set; }
    }
}
