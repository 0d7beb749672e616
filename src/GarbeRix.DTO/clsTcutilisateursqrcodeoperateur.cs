/*
 * Carries one QR code operator, the id and name clsTcutilisateursqrcode repeats.
 */
namespace GarbeRix.DTO
{
    public class clsTcutilisateursqrcodeoperateur : clsEntityBase
    {
        public string OP_IDOPERATEURQRCODE { get; set; }
        public string OP_NOMOPERATEURQRCODE { get; set; }
    }
}
