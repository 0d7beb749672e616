/*
 * Holds one user record as string auto-properties, keyed by ID_UTILISATEUR and tied to an agency
 * through ID_AGENCE. There is no logic, so every value stays null until it is assigned.
 */
namespace GarbeRix.BOJ
{
    public class clsTcutilisateurs
    {
        public string EMAIL_UTILISATEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string LOGIN_UTILISATEUR { get; set; }
        public string MOTDEPASSE_UTILISATEUR1 { get; set; }
        public string NOMPRENOMS_UTILISATEUR { get; set; }
        public string TELEPHONE_UTILISATEUR { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
