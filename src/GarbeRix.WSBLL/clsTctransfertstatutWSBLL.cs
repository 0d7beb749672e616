/*
 * Serves the transfer-status table. When TYPEOPERATION is "0" and no code is supplied, the next
 * two-digit code is generated before the generic save keyed on ST_CODESTATUTTRANSFERT. Reads
 * return code and label. These codes drive the status tests on '01', '02' and '03' in
 * clsTcutilisateursWSBLL and clsTctransporteurWSBLL.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransfertstatutWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransfertstatut clsTctransfertstatut, clsObjetEnvoi clsObjetEnvoi)
        {
            // The next code is the highest code read as an integer plus one, padded to two digits.
            // With 01 to 03 present it yields "04"; on an empty table it yields "01".
            if (clsTctransfertstatut.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsTctransfertstatut.ST_CODESTATUTTRANSFERT))
                clsTctransfertstatut.ST_CODESTATUTTRANSFERT = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(ST_CODESTATUTTRANSFERT AS INTEGER)), 0) + 1) FROM Tctransfertstatut");
            return clsDonnee.pvgMiseajour("Tctransfertstatut", "ST_CODESTATUTTRANSFERT", clsTctransfertstatut);
        }

        // OE_PARAM: [0] ST_CODESTATUTTRANSFERT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 returns every status in code order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ST_CODESTATUTTRANSFERT, ST_LIBELLESTATUTTRANSFERT FROM Tctransfertstatut WHERE (@0 = '' OR ST_CODESTATUTTRANSFERT = @0) ORDER BY ST_CODESTATUTTRANSFERT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // This is sorted by label, so the order differs from the code order used by the
            // numbering in clsTcsuivietransfertWSBLL.
            return clsDonnee.pvgChargerDansDataSet("SELECT ST_CODESTATUTTRANSFERT, ST_LIBELLESTATUTTRANSFERT FROM Tctransfertstatut ORDER BY ST_LIBELLESTATUTTRANSFERT");
        }
    }
}
