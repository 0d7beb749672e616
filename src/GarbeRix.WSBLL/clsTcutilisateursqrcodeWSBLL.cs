/*
 * Stores and lists the QR codes attached to users. Adds, changes and deletes go through
 * clsDonnee.pvgMiseajour keyed on ID_QRCODE. Operation "3" is the exception: it rewrites only the
 * file name with its own statement. Both loaders share one optional user filter and read inside
 * the caller's open clsDonnee transaction.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcutilisateursqrcodeWSBLL
    {
        // TYPEOPERATION "3": records the file name QR_URLQRCODE of the QR code ID_QRCODE.
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcutilisateursqrcode clsTcutilisateursqrcode, clsObjetEnvoi clsObjetEnvoi)
        {
            // Every other code runs the generic add, change or delete keyed on ID_QRCODE, and an
            // unknown code throws there.
            if (clsTcutilisateursqrcode.TYPEOPERATION != "3")
                return clsDonnee.pvgMiseajour("Tcutilisateursqrcode", "ID_QRCODE", clsTcutilisateursqrcode);
            // Only QR_URLQRCODE is written, so the other columns stay as stored; an ID that
            // matches no row changes nothing and is still returned.
            clsDonnee.pvgExecuter("UPDATE Tcutilisateursqrcode SET QR_URLQRCODE = @1 WHERE ID_QRCODE = @0",
                clsTcutilisateursqrcode.ID_QRCODE, clsTcutilisateursqrcode.QR_URLQRCODE);
            return clsTcutilisateursqrcode.ID_QRCODE;
        }

        // OE_PARAM: [0] ID_UTILISATEUR, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The LEFT JOINs keep a QR code whose user or operator row is missing, and IFNULL
            // turns those names, e-mail and phone into empty strings. With [0] "12", only the
            // codes of user 12 come back.
            return clsDonnee.pvgChargerDansDataSet("SELECT q.ID_QRCODE, q.ID_UTILISATEUR, q.QR_STATUTQRCODE, q.QR_URLQRCODE, q.QR_TYPEQRCODE, " +
                "q.OP_IDOPERATEURQRCODE, IFNULL(o.OP_NOMOPERATEURQRCODE, '') AS OP_NOMOPERATEURQRCODE, IFNULL(u.NOMPRENOMS_UTILISATEUR, '') AS NOMPRENOMS_UTILISATEUR, " +
                "IFNULL(u.EMAIL_UTILISATEUR, '') AS EMAIL_UTILISATEUR, IFNULL(u.TELEPHONE_UTILISATEUR, '') AS TELEPHONE_UTILISATEUR " +
                "FROM Tcutilisateursqrcode q LEFT JOIN Tcutilisateurs u ON u.ID_UTILISATEUR = q.ID_UTILISATEUR " +
                "LEFT JOIN Tcutilisateursqrcodeoperateur o ON o.OP_IDOPERATEURQRCODE = q.OP_IDOPERATEURQRCODE " +
                "WHERE (@0 = '' OR q.ID_UTILISATEUR = @0) ORDER BY q.ID_QRCODE", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_UTILISATEUR, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_QRCODE, ID_UTILISATEUR FROM Tcutilisateursqrcode WHERE (@0 = '' OR ID_UTILISATEUR = @0) ORDER BY ID_QRCODE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
