/*
 * Serves the link table between carriers and vehicle types. Operation "2" is handled by direct SQL
 * that can remove one link or all of a carrier's links. Any other operation goes to
 * clsDonnee.pvgMiseajour keyed on CODE_TYPEVEHICULE. Reads list a carrier's types with their
 * labels.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransporteurtypevehiculeWSBLL
    {
        // TYPEOPERATION "2" with CODE_TYPEVEHICULE "0" deletes all the vehicle types of ID_TRANSPORTEUR.
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransporteurtypevehicule clsTctransporteurtypevehicule, clsObjetEnvoi clsObjetEnvoi)
        {
            if (clsTctransporteurtypevehicule.TYPEOPERATION != "2")
                return clsDonnee.pvgMiseajour("Tctransporteurtypevehicule", "CODE_TYPEVEHICULE", clsTctransporteurtypevehicule);
            // With CODE_TYPEVEHICULE "0", the OR is true for every row of the carrier. Any other
            // code removes only that pair. The return is the carrier ID, not the type code.
            clsDonnee.pvgExecuter("DELETE FROM Tctransporteurtypevehicule WHERE ID_TRANSPORTEUR = @0 AND (@1 = '0' OR CODE_TYPEVEHICULE = @1)",
                clsTctransporteurtypevehicule.ID_TRANSPORTEUR, clsTctransporteurtypevehicule.CODE_TYPEVEHICULE);
            return clsTctransporteurtypevehicule.ID_TRANSPORTEUR;
        }

        // OE_PARAM: [0] ID_TRANSPORTEUR, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The LEFT JOIN keeps links whose type has no row in Tctypevehicule, with an empty
            // label instead of null.
            return clsDonnee.pvgChargerDansDataSet("SELECT tv.ID_TRANSPORTEUR, tv.CODE_TYPEVEHICULE, IFNULL(v.LIBELLE_TYPEVEHICULE, '') AS LIBELLE_TYPEVEHICULE " +
                "FROM Tctransporteurtypevehicule tv LEFT JOIN Tctypevehicule v ON v.CODE_TYPEVEHICULE = tv.CODE_TYPEVEHICULE " +
                "WHERE (@0 = '' OR tv.ID_TRANSPORTEUR = @0) ORDER BY tv.ID_TRANSPORTEUR, tv.CODE_TYPEVEHICULE", clsObjetEnvoi.OE_PARAM);
        }
    }
}
