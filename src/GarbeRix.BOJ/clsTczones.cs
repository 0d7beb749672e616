/*
 * Pairs CODE_ZONE with its label; clsTctransporteurzones uses the same code property.
 */
namespace GarbeRix.BOJ
{
    public class clsTczones
    {
        public string CODE_ZONE { get; set; }
        public string LIBELLE_ZONE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
