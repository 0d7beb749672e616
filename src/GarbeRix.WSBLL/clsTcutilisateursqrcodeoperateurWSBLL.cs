/*
 * Maintains the QR code operators: a generic add, change or delete keyed on OP_IDOPERATEURQRCODE,
 * a listing that can narrow to one operator, and a name-sorted list for choosers.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcutilisateursqrcodeoperateurWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateur, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns the key that was given, or the new row id when an add came without one.
            return clsDonnee.pvgMiseajour("Tcutilisateursqrcodeoperateur", "OP_IDOPERATEURQRCODE", clsTcutilisateursqrcodeoperateur);
        }

        // OE_PARAM: [0] OP_IDOPERATEURQRCODE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty or missing [0] binds "", which makes the first test true, so every operator
            // is listed.
            return clsDonnee.pvgChargerDansDataSet("SELECT OP_IDOPERATEURQRCODE, OP_NOMOPERATEURQRCODE FROM Tcutilisateursqrcodeoperateur " +
                "WHERE (@0 = '' OR OP_IDOPERATEURQRCODE = @0) ORDER BY OP_IDOPERATEURQRCODE", clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT OP_IDOPERATEURQRCODE, OP_NOMOPERATEURQRCODE FROM Tcutilisateursqrcodeoperateur ORDER BY OP_NOMOPERATEURQRCODE");
        }
    }
}
