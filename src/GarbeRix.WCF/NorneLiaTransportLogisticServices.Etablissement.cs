/*
 * Gives the establishment, antenne, exercice and Cinetpay operations of the transport service,
 * each as a single call into clsOperationsGeneriques. Maj methods name the key field and the
 * fields an add or change needs, and pass a writer that hands the copied BOJ object to the
 * matching WSBLL class. Liste methods pass the full or combo loader of that class. The checks, the
 * clsDonnee transaction and the clsResultat answers all come from the generic helpers.
 */
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices
    {
        #region Etablissement
        /// <summary>
        /// ET_CODEETABLISSEMENT is needed for a change or delete, and ET_RAISONSOCIAL for an add or
        /// change, so an add without ET_RAISONSOCIAL is refused before any write.
        /// </summary>
        public clsEtablissement pvgMajEtablissement(List<clsEtablissement> Objets)
        {
            return clsOperationsGeneriques.pvgMaj<clsEtablissement, BOJ.clsEtablissement>(clsDonnee, Objets, "ET_CODEETABLISSEMENT", new[] { "ET_RAISONSOCIAL" },
                (o, e) => new clsEtablissementWSBLL().pvgMiseajour(clsDonnee, o, e));
        }

        public List<clsEtablissement> pvgListeEtablissement(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsEtablissement>(clsDonnee, Objets, e => new clsEtablissementWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsEtablissement> pvgListeEtablissementCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsEtablissement>(clsDonnee, Objets, e => new clsEtablissementWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }
        #endregion

        #region Antenne
        /// <summary>
        /// An add needs only AN_LIBELLEANTENNE, so AN_CODEANTENNE may be left empty for
        /// clsAntenneWSBLL to number. The generated code is not returned, because pvgMaj answers
        /// with a clsResultat only.
        /// </summary>
        public clsAntenne pvgMajAntenne(List<clsAntenne> Objets)
        {
            return clsOperationsGeneriques.pvgMaj<clsAntenne, BOJ.clsAntenne>(clsDonnee, Objets, "AN_CODEANTENNE", new[] { "AN_LIBELLEANTENNE" },
                (o, e) => new clsAntenneWSBLL().pvgMiseajour(clsDonnee, o, e));
        }

        /// <summary>
        /// OE_PARAM here filters by establishment, not by antenne code.
        /// </summary>
        public List<clsAntenne> pvgListeAntenne(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsAntenne>(clsDonnee, Objets, e => new clsAntenneWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsAntenne> pvgListeAntenneCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsAntenne>(clsDonnee, Objets, e => new clsAntenneWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }
        #endregion

        #region Exercice
        /// <summary>
        /// An add or change needs both EX_DATEDEBUT and EX_DATEFIN; only their presence is checked,
        /// not their order or format.
        /// </summary>
        public clsExercice pvgMajExercice(List<clsExercice> Objets)
        {
            return clsOperationsGeneriques.pvgMaj<clsExercice, BOJ.clsExercice>(clsDonnee, Objets, "EX_EXERCICE", new[] { "EX_DATEDEBUT", "EX_DATEFIN" },
                (o, e) => new clsExerciceWSBLL().pvgMiseajour(clsDonnee, o, e));
        }

        public List<clsExercice> pvgListeExercice(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsExercice>(clsDonnee, Objets, e => new clsExerciceWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsExercice> pvgListeExerciceCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsExercice>(clsDonnee, Objets, e => new clsExerciceWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }
        #endregion

        #region Cinetpay
        public List<clsCinetpay> pvgListeCinetpay(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsCinetpay>(clsDonnee, Objets, e => new clsCinetpayWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsCinetpay> pvgListeCinetpayCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsCinetpay>(clsDonnee, Objets, e => new clsCinetpayWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }

        /// <summary>
        /// Needs id_cinsuc for a change or delete and four fields for an add or change. For
        /// example, an add missing montant answers "Mandatory input !!! montant" with code GNE0001.
        /// </summary>
        public clsCinetpay_success pvgMajCinetpaySuccess(List<clsCinetpay_success> Objets)
        {
            return clsOperationsGeneriques.pvgMaj<clsCinetpay_success, BOJ.clsCinetpay_success>(clsDonnee, Objets, "id_cinsuc",
                new[] { "id_cinetrans", "id_utilisateur", "montant", "date_paiement" },
                (o, e) => new clsCinetpay_successWSBLL().pvgMiseajour(clsDonnee, o, e));
        }
        #endregion
    }
}
