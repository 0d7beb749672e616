using System;

namespace GarbeRix.BOJ
{
    public class clsExercice
    {
        public string EX_CODEEXERCICE { get; set; }
        public DateTime EX_DATEDEBUT { get; set; }
        public DateTime EX_DATEFIN { get; set; }
        public string EX_STATUT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
