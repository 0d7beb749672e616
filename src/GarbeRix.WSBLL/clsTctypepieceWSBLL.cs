/*
 * Serves the identity-document type table. Saves go through clsDonnee.pvgMiseajour keyed on
 * ID_TYPEPIECE, with no code generation. Reads return ID and label, one or all, or a pick list
 * sorted by label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctypepieceWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctypepiece clsTctypepiece, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tctypepiece", "ID_TYPEPIECE", clsTctypepiece);
        }

        // OE_PARAM: [0] ID_TYPEPIECE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 makes the OR true for every row, so all types are returned in ID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TYPEPIECE, LIBELLE_TYPEPIECE FROM Tctypepiece WHERE (@0 = '' OR ID_TYPEPIECE = @0) ORDER BY ID_TYPEPIECE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No parameter is bound, so OE_PARAM is ignored here.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TYPEPIECE, LIBELLE_TYPEPIECE FROM Tctypepiece ORDER BY LIBELLE_TYPEPIECE");
        }
    }
}
