/*
 * Holds one ID_PLANCOMPTABLE row under an ID_SOCIETE, with its label and NUMCOMPTE_PLANCOMPTABLE.
 * That number is kept as a string, so leading zeros are preserved.
 */
namespace GarbeRix.DTO
{
    public class clsTcplancomptable : clsEntityBase
    {
        public string ID_PLANCOMPTABLE { get; set; }
        public string ID_SOCIETE { get; set; }
        public string LIBELLE_PLANCOMPTABLE { get; set; }
        public string NUMCOMPTE_PLANCOMPTABLE { get; set; }
    }
}
