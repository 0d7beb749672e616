/*
 * Pairs one ID_VILLE with its label and shares the ID_PAYS property name with clsTcpays.
 */
namespace GarbeRix.BOJ
{
    public class clsTcville
    {
        public string ID_PAYS { get; set; }
        public string ID_VILLE { get; set; }
        public string LIBELLE_VILLE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
