/*
 * Establishment records keyed by a code. On an insert without a code, pvgMiseajour numbers the new
 * row before the generic update stores it, and the readers list one establishment or all of them.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsEtablissementWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsEtablissement clsEtablissement, clsObjetEnvoi clsObjetEnvoi)
        {
            // For a new row ("0") with no code, the next code is the highest existing code read as
            // an integer plus one, padded to two digits. Codes 01 and 07 give 08, an empty table
            // gives 01 through COALESCE, and past 99 the result grows to three digits.
            if (clsEtablissement.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsEtablissement.ET_CODEETABLISSEMENT))
                clsEtablissement.ET_CODEETABLISSEMENT = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(ET_CODEETABLISSEMENT AS INTEGER)), 0) + 1) FROM Etablissement");
            return clsDonnee.pvgMiseajour("Etablissement", "ET_CODEETABLISSEMENT", clsEtablissement);
        }

        // OE_PARAM: [0] ET_CODEETABLISSEMENT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ET_CODEETABLISSEMENT, ET_RAISONSOCIAL FROM Etablissement WHERE (@0 = '' OR ET_CODEETABLISSEMENT = @0) ORDER BY ET_CODEETABLISSEMENT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ET_CODEETABLISSEMENT, ET_RAISONSOCIAL FROM Etablissement ORDER BY ET_RAISONSOCIAL");
        }
    }
}
