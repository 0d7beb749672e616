/*
 * Reads and saves contact messages; the full read can be narrowed to one CT_IDCONTACT, the
 * selection list always returns all.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTccontacteWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTccontacte clsTccontacte, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and CT_IDCONTACT as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tccontacte", "CT_IDCONTACT", clsTccontacte);
        }

        // OE_PARAM: [0] CT_IDCONTACT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on the key: '' returns every message, a value only rows with that
            // CT_IDCONTACT.
            return clsDonnee.pvgChargerDansDataSet("SELECT CT_IDCONTACT, CT_NOMETPRENOMS, CT_EMAIL, CT_TELEPHONE, CT_MESSAGE, CT_DATESAISIE, CT_PUBLIER FROM Tccontacte WHERE (@0 = '' OR CT_IDCONTACT = @0) ORDER BY CT_IDCONTACT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every contact sorted by name.
            return clsDonnee.pvgChargerDansDataSet("SELECT CT_IDCONTACT, CT_NOMETPRENOMS FROM Tccontacte ORDER BY CT_NOMETPRENOMS");
        }
    }
}
