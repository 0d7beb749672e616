/*
 * Writes and reads Antenne rows through clsDonnee, and numbers new antennes itself when no code is
 * given.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsAntenneWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsAntenne clsAntenne, clsObjetEnvoi clsObjetEnvoi)
        {
            // Only an add with an empty code is numbered: the largest code read as an integer,
            // plus one, padded to two digits. So "07" and "12" give "13", an empty table gives
            // "01", and 99 gives "100".
            if (clsAntenne.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsAntenne.AN_CODEANTENNE))
                clsAntenne.AN_CODEANTENNE = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(AN_CODEANTENNE AS INTEGER)), 0) + 1) FROM Antenne");
            return clsDonnee.pvgMiseajour("Antenne", "AN_CODEANTENNE", clsAntenne);
        }

        // OE_PARAM: [0] ET_CODEETABLISSEMENT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Ordered by code, unlike the combo, which sorts by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT AN_CODEANTENNE, AN_LIBELLEANTENNE, ET_CODEETABLISSEMENT FROM Antenne WHERE (@0 = '' OR ET_CODEETABLISSEMENT = @0) ORDER BY AN_CODEANTENNE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ET_CODEETABLISSEMENT, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT AN_CODEANTENNE, AN_LIBELLEANTENNE FROM Antenne WHERE (@0 = '' OR ET_CODEETABLISSEMENT = @0) ORDER BY AN_LIBELLEANTENNE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
