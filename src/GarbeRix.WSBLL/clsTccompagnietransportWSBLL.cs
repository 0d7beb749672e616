/*
 * Reads and saves transport companies, with both reads optionally limited to those of one
 * ID_AGENCE.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTccompagnietransportWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTccompagnietransport clsTccompagnietransport, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ID_COMPAGNIETRANSPORT as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tccompagnietransport", "ID_COMPAGNIETRANSPORT", clsTccompagnietransport);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns contact details, entry date and entering user id as stored, with no joins,
            // sorted by company id.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_COMPAGNIETRANSPORT, LIBELLE_COMPAGNIETRANSPORT, ID_AGENCE, TELEPHONE_COMPAGNIETRANSPORT, EMAIL_COMPAGNIETRANSPORT, NOMREPRESENTANT_COMPAGNIETRANSPORT, DATESAISIE_COMPAGNIETRANSPORT, ID_UTILISATEUR FROM Tccompagnietransport WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY ID_COMPAGNIETRANSPORT",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and label sorted by label under the same optional agency filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_COMPAGNIETRANSPORT, LIBELLE_COMPAGNIETRANSPORT FROM Tccompagnietransport WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY LIBELLE_COMPAGNIETRANSPORT",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
