/*
 * Holds admin dashboard figures as strings, plus a list of clsTcTableaudebordAdminExpeditions rows
 * and a list of clsTcTableaudebordAdminVilles rows. Both lists are null until assigned, and each
 * item carries its own clsEntityBase properties.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsTcTableaudebordAdmin : clsEntityBase
    {
        public string CHIFFREAFFAIRES { get; set; }
        public string COLISENATTENTE { get; set; }
        public string COLISENTRANSIT { get; set; }
        public string COLISLIVRES { get; set; }
        public string SATISFACTION_CLIENT { get; set; }
        public string TAUX_DE_LIVRAISON_A_TEMPS { get; set; }
        public string TAUX_DE_RECLAMATION { get; set; }
        public List<clsTcTableaudebordAdminExpeditions> clsTcTableaudebordAdminExpeditionss { get; set; }
        public List<clsTcTableaudebordAdminVilles> clsTcTableaudebordAdminVilless { get; set; }
    }
}
