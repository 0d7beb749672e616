/*
 * Fiscal years keyed by EX_EXERCICE: a new year without a key gets one derived from its start
 * date, and the generic clsDonnee.pvgMiseajour then stores it. The readers list one year or all.
 */
using System;
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsExerciceWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsExercice clsExercice, clsObjetEnvoi clsObjetEnvoi)
        {
            // The key is the year of EX_DATEDEBUT as text, parsed in the current culture. A null
            // or unparseable start date makes DateTime.Parse throw before anything is written.
            if (clsExercice.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsExercice.EX_EXERCICE))
                clsExercice.EX_EXERCICE = DateTime.Parse(clsExercice.EX_DATEDEBUT).Year.ToString();
            return clsDonnee.pvgMiseajour("Exercice", "EX_EXERCICE", clsExercice);
        }

        // OE_PARAM: [0] EX_EXERCICE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT EX_EXERCICE, EX_DATEDEBUT, EX_DATEFIN, EX_STATUT FROM Exercice WHERE (@0 = '' OR EX_EXERCICE = @0) ORDER BY EX_EXERCICE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT EX_EXERCICE, EX_STATUT FROM Exercice ORDER BY EX_EXERCICE");
        }
    }
}
