/*
 * Plain data class of four string properties, codes included, with no logic or checks.
 */
namespace GarbeRix.BOJ
{
    public class clsAntenne
    {
        public string AN_CODEANTENNE { get; set; }
        public string AN_LIBELLEANTENNE { get; set; }
        public string ET_CODEETABLISSEMENT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
