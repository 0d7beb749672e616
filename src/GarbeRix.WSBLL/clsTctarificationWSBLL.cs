/*
 * Serves the price table. Each row prices a departure commune, an arrival commune and a delivery
 * mode. Saves are keyed on ID_TARIFICATION. Reads filter on up to three optional criteria, or on
 * the departure commune alone for pick lists.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctarificationWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctarification clsTctarification, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tctarification", "ID_TARIFICATION", clsTctarification);
        }

        // OE_PARAM: [0] ID_COMMUNEDEPART, [1] ID_COMMUNEARRIVEE, [2] ID_MODELIVRAISON, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Each criterion is switched off by passing ''. For example, OE_PARAM {"12", "", ""}
            // returns every tariff that leaves commune 12, for any arrival and any delivery mode.
            // With all three empty the whole table comes back.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TARIFICATION, ID_COMMUNEDEPART, ID_COMMUNEARRIVEE, ID_MODELIVRAISON, MONTANT FROM Tctarification " +
                "WHERE (@0 = '' OR ID_COMMUNEDEPART = @0) AND (@1 = '' OR ID_COMMUNEARRIVEE = @1) AND (@2 = '' OR ID_MODELIVRAISON = @2) ORDER BY ID_TARIFICATION",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_COMMUNEDEPART, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Only the departure filter applies here, and rows stay in ID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TARIFICATION, ID_COMMUNEDEPART FROM Tctarification WHERE (@0 = '' OR ID_COMMUNEDEPART = @0) ORDER BY ID_TARIFICATION",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
