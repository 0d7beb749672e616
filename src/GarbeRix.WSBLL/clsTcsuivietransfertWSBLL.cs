/*
 * Serves transfer tracking entries. Each entry holds a position, a device, a commune and a status.
 * Saves are keyed on NUMESEQUENCE. Reads return a transfer's entries, or all entries, plus a
 * status list derived from the transfer-status table.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcsuivietransfertWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcsuivietransfert clsTcsuivietransfert, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcsuivietransfert", "NUMESEQUENCE", clsTcsuivietransfert);
        }

        // OE_PARAM: [0] ID_TRANSFERTS, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The order groups entries by transfer and then puts them in time order. NUMESEQUENCE
            // breaks ties between entries with the same DATESAISIE.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT NUMESEQUENCE, ID_TRANSFERTS, ID_AGENCE, ID_DEVICE, LONGITUDE, LATITUDE, TIMESTAMP, ST_CODESTATUTSUIVIETRANSFERT, ID_COMMUNE, DATESAISIE " +
                "FROM Tcsuivietransfert WHERE (@0 = '' OR ID_TRANSFERTS = @0) ORDER BY ID_TRANSFERTS, DATESAISIE, NUMESEQUENCE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_TRANSFERTS, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The same transfer filter as the full list, returning only sequence and transfer ID
            // in sequence order.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT NUMESEQUENCE, ID_TRANSFERTS FROM Tcsuivietransfert WHERE (@0 = '' OR ID_TRANSFERTS = @0) ORDER BY NUMESEQUENCE",
                clsObjetEnvoi.OE_PARAM);
        }

        // The follow-up statuses are the transfer statuses, numbered in code order.
        public DataSet pvgChargerDansDataSetPourComboTransfertSuivieStatus(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // ST_NUMEROORDRE counts the statuses whose code is at most this one's, which gives
            // each status its rank. For codes 01, 02 and 03 the ranks are 1, 2 and 3. The codes
            // are compared as text, so the ranks follow numeric order only while the codes have
            // the same width.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT S.ST_CODESTATUTTRANSFERT AS ST_CODESTATUTSUIVIETRANSFERT, S.ST_LIBELLESTATUTTRANSFERT AS ST_LIBELLESTATUTSUIVIETRANSFERT, " +
                "(SELECT COUNT(*) FROM Tctransfertstatut O WHERE O.ST_CODESTATUTTRANSFERT <= S.ST_CODESTATUTTRANSFERT) AS ST_NUMEROORDRE " +
                "FROM Tctransfertstatut S ORDER BY S.ST_CODESTATUTTRANSFERT");
        }
    }
}
