/*
 * Pairs ID_COMMUNE with its label within an ID_VILLE.
 */
namespace GarbeRix.DTO
{
    public class clsTccommune : clsEntityBase
    {
        public string ID_COMMUNE { get; set; }
        public string ID_VILLE { get; set; }
        public string LIBELLE_COMMUNE { get; set; }
    }
}
