/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsTcsociete
    {
        public string ID_SOCIETE { get; set; }
        public string LIBELLE_SOCIETE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
