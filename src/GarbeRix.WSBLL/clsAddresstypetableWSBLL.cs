/*
 * Reads and writes Addresstypetable through clsDonnee. The writer hands the whole object to
 * pvgMiseajour with AddressTypeID as key, and both loaders return one DataSet whose column names
 * pvgListe matches against DTO properties.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsAddresstypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsAddresstypetable clsAddresstypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Addresstypetable", "AddressTypeID", clsAddresstypetable);
        }

        // OE_PARAM: [0] AddressTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT AddressTypeID, AddressType FROM Addresstypetable WHERE (@0 = '' OR AddressTypeID = @0) ORDER BY AddressTypeID",
                clsObjetEnvoi.OE_PARAM);
        }

        /// <summary>
        /// Takes no OE_PARAM, so every type comes back, ordered by label.
        /// </summary>
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT AddressTypeID, AddressType FROM Addresstypetable ORDER BY AddressType");
        }
    }
}
