/*
 * Pairs AN_CODEANTENNE with its label and links it to clsEtablissement through
 * ET_CODEETABLISSEMENT.
 */
namespace GarbeRix.DTO
{
    public class clsAntenne : clsEntityBase
    {
        public string AN_CODEANTENNE { get; set; }
        public string AN_LIBELLEANTENNE { get; set; }
        public string ET_CODEETABLISSEMENT { get; set; }
    }
}
