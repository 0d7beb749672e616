/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsEtablissement
    {
        public string ET_CODEETABLISSEMENT { get; set; }
        public string ET_RAISONSOCIAL { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
