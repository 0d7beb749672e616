/*
 * Writes Carttable rows keyed by CartID, and reads the lines of one basket, or of all, through
 * clsDonnee.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCarttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCarttable clsCarttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Carttable", "CartID", clsCarttable);
        }

        // OE_PARAM: [0] UniqueNo (the basket), empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorting by UniqueNo first keeps each basket's lines together when all are listed.
            // UnitPrice is read as stored, and no total is computed.
            return clsDonnee.pvgChargerDansDataSet("SELECT CartID, ProductDetailID, Quantity, DiscountID, UniqueNo, UnitPrice FROM Carttable WHERE (@0 = '' OR UniqueNo = @0) ORDER BY UniqueNo, CartID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] UniqueNo (the basket), empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters by basket like the full loader, but returns only line ids and quantities.
            return clsDonnee.pvgChargerDansDataSet("SELECT CartID, Quantity FROM Carttable WHERE (@0 = '' OR UniqueNo = @0) ORDER BY CartID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
