using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsExerciceWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsExercice clsExercice, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Exercice", "EX_CODEEXERCICE", clsExercice);
        }

        // OE_PARAM: [0] EX_CODEEXERCICE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT EX_CODEEXERCICE, EX_DATEDEBUT, EX_DATEFIN, EX_STATUT FROM Exercice WHERE (@0 = '' OR EX_CODEEXERCICE = @0) ORDER BY EX_CODEEXERCICE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT EX_CODEEXERCICE, EX_STATUT FROM Exercice ORDER BY EX_STATUT");
        }
    }
}
