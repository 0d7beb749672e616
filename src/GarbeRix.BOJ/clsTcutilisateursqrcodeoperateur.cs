/*
 * Pairs OP_IDOPERATEURQRCODE with its name; clsTcutilisateursqrcode uses the same key property.
 */
namespace GarbeRix.BOJ
{
    public class clsTcutilisateursqrcodeoperateur
    {
        public string OP_IDOPERATEURQRCODE { get; set; }
        public string OP_NOMOPERATEURQRCODE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
