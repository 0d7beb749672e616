/*
 * Ties an ID_UTILISATEUR to a QR code id, URL and status, and to an operator through
 * OP_IDOPERATEURQRCODE.
 */
namespace GarbeRix.BOJ
{
    public class clsTcutilisateursqrcode
    {
        public string ID_QRCODE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string OP_IDOPERATEURQRCODE { get; set; }
        public string QR_STATUTQRCODE { get; set; }
        public string QR_URLQRCODE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
