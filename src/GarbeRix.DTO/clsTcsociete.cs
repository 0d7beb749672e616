/*
 * Pairs ID_SOCIETE with its label; clsTcagence and clsTcplancomptable carry ID_SOCIETE.
 */
namespace GarbeRix.DTO
{
    public class clsTcsociete : clsEntityBase
    {
        public string ID_SOCIETE { get; set; }
        public string LIBELLE_SOCIETE { get; set; }
    }
}
