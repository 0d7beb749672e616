/*
 * Joins in one row a QR code's id, status, type and URL with its user's name, e-mail and phone and
 * its operator's id and name, all as text.
 */
namespace GarbeRix.DTO
{
    public class clsTcutilisateursqrcode : clsEntityBase
    {
        public string EMAIL_UTILISATEUR { get; set; }
        public string ID_QRCODE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string NOMPRENOMS_UTILISATEUR { get; set; }
        public string OP_IDOPERATEURQRCODE { get; set; }
        public string OP_NOMOPERATEURQRCODE { get; set; }
        public string QR_STATUTQRCODE { get; set; }
        public string QR_TYPEQRCODE { get; set; }
        public string QR_URLQRCODE { get; set; }
        public string TELEPHONE_UTILISATEUR { get; set; }
    }
}
