/*
 * Pairs ET_CODEETABLISSEMENT with ET_RAISONSOCIAL; clsAntenne refers to it by that code.
 */
namespace GarbeRix.DTO
{
    public class clsEtablissement : clsEntityBase
    {
        public string ET_CODEETABLISSEMENT { get; set; }
        public string ET_RAISONSOCIAL { get; set; }
    }
}
