/*
 * Maintains user addresses keyed by UserAddressID. The listing joins each address to its city and
 * to that city's country. Both loaders narrow to one user when a UserID is given.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUseraddresstableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsUseraddresstable clsUseraddresstable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Useraddresstable", "UserAddressID", clsUseraddresstable);
        }

        // OE_PARAM: [0] UserID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The country is reached through the city. An address whose CityID matches no city
            // keeps its own columns, but its city and country names and ids come back null.
            return clsDonnee.pvgChargerDansDataSet("SELECT A.UserAddressID, A.UserID, A.AddressTypeID, A.FullAddress, A.CityID, C.CityName, C.CountryID, P.CountryTitle, A.PostalCode, A.ContactNo, A.StatusID " +
                "FROM Useraddresstable A LEFT JOIN Citytable C ON C.CityID = A.CityID LEFT JOIN Countrytable P ON P.CountryID = C.CountryID " +
                "WHERE (@0 = '' OR A.UserID = @0) ORDER BY A.UserID, A.UserAddressID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] UserID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UserAddressID, FullAddress FROM Useraddresstable WHERE (@0 = '' OR UserID = @0) ORDER BY FullAddress",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
