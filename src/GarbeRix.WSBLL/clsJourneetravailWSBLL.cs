/*
 * Manages working days, one per antenna and date, with SQL written here rather than through the
 * generic clsDonnee.pvgMiseajour. Writes branch on TYPEOPERATION. Updates, deletes and both
 * readers match the day through SQLite's date() against a yyyy-MM-dd string built by pvpDate, so
 * stored values that carry a time still match. pvpParametre is the shared helper that reads
 * OE_PARAM without throwing.
 */
using System;
using System.Data;
using System.Globalization;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsJourneetravailWSBLL
    {
        // A working day is keyed by its antenna and its date: OE_PARAM [0] AN_CODEANTENNE, [1] JT_DATEJOURNEETRAVAIL
        // of the day to change ("1") or delete ("2").
        public string pvgMiseajour(clsDonnee clsDonnee, clsJourneetravail clsJourneetravail, clsObjetEnvoi clsObjetEnvoi)
        {
            switch (clsJourneetravail.TYPEOPERATION)
            {
                case "0":
                    // The insert uses the object's own fields, and .Date drops any time of day so
                    // the stored value is midnight of that day.
                    clsDonnee.pvgExecuter("INSERT INTO Journeetravail (AN_CODEANTENNE, JT_DATEJOURNEETRAVAIL, JT_STATUT, AG_CODEAGENT) VALUES (@0, @1, @2, @3)",
                        clsJourneetravail.AN_CODEANTENNE, clsJourneetravail.JT_DATEJOURNEETRAVAIL.Date, clsJourneetravail.JT_STATUT, clsJourneetravail.AG_CODEAGENT);
                    break;
                case "1":
                    // The row is found by OE_PARAM[0] and the normalised OE_PARAM[1], and only
                    // JT_STATUT and AG_CODEAGENT are taken from the object, so an update never
                    // changes a day's antenna or date.
                    clsDonnee.pvgExecuter("UPDATE Journeetravail SET JT_STATUT = @2, AG_CODEAGENT = @3 WHERE AN_CODEANTENNE = @0 AND date(JT_DATEJOURNEETRAVAIL) = @1",
                        pvpParametre(clsObjetEnvoi.OE_PARAM, 0), pvpDate(clsObjetEnvoi.OE_PARAM), clsJourneetravail.JT_STATUT, clsJourneetravail.AG_CODEAGENT);
                    break;
                case "2":
                    clsDonnee.pvgExecuter("DELETE FROM Journeetravail WHERE AN_CODEANTENNE = @0 AND date(JT_DATEJOURNEETRAVAIL) = @1",
                        pvpParametre(clsObjetEnvoi.OE_PARAM, 0), pvpDate(clsObjetEnvoi.OE_PARAM));
                    break;
                default:
                    // Any other code, including null, reaches this branch and throws, so nothing
                    // is written.
                    throw new Exception("Unknown TYPEOPERATION " + clsJourneetravail.TYPEOPERATION);
            }
            // Returns the object's antenna code in every branch, even when the row was located
            // through OE_PARAM.
            return clsJourneetravail.AN_CODEANTENNE;
        }

        // OE_PARAM: [0] AN_CODEANTENNE, [1] JT_DATEJOURNEETRAVAIL, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT AN_CODEANTENNE, JT_DATEJOURNEETRAVAIL, JT_STATUT FROM Journeetravail " +
                "WHERE (@0 = '' OR AN_CODEANTENNE = @0) AND (@1 = '' OR date(JT_DATEJOURNEETRAVAIL) = @1) ORDER BY AN_CODEANTENNE, JT_DATEJOURNEETRAVAIL",
                pvpParametre(clsObjetEnvoi.OE_PARAM, 0), pvpDate(clsObjetEnvoi.OE_PARAM));
        }

        // OE_PARAM: [0] AN_CODEANTENNE, [1] JT_DATEJOURNEETRAVAIL, each empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT JT_DATEJOURNEETRAVAIL, JT_STATUT FROM Journeetravail " +
                "WHERE (@0 = '' OR AN_CODEANTENNE = @0) AND (@1 = '' OR date(JT_DATEJOURNEETRAVAIL) = @1) ORDER BY JT_DATEJOURNEETRAVAIL",
                pvpParametre(clsObjetEnvoi.OE_PARAM, 0), pvpDate(clsObjetEnvoi.OE_PARAM));
        }

        private static string pvpParametre(string[] vppParametres, int vppIndex)
        {
            // Returns null when the array is missing or too short, so callers never index past its
            // end.
            return vppParametres != null && vppIndex < vppParametres.Length ? vppParametres[vppIndex] : null;
        }

        // The date of OE_PARAM[1] as stored ('yyyy-MM-dd'), read in the caller's culture like the service files do.
        private static string pvpDate(string[] vppParametres)
        {
            DateTime vlDate;
            string vlTexte = pvpParametre(vppParametres, 1);
            // Empty or unparseable text is passed through unchanged, so an empty value still
            // selects every date in the readers.
            if (string.IsNullOrEmpty(vlTexte) || !DateTime.TryParse(vlTexte, out vlDate)) return vlTexte;
            // Text holding a date and a time of day is reduced to the date in yyyy-MM-dd form, the
            // same shape date() yields on the column.
            return vlDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
