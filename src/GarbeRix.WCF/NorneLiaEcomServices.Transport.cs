/*
 * Exposes establishment, antenne, exercice and Cinetpay operations on the shop service, and runs
 * order payment and payment lists and updates through clsOperationsGeneriques. The first group
 * forwards each call unchanged to a fresh NorneLiaTransportLogisticServices that shares this
 * service's clsDonnee. The Orderpayment and Payment members call the generic helpers directly with
 * their own WSBLL loaders and writer. They therefore get the same input checks, transaction and
 * clsResultat answers as the transport operations.
 */
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;

namespace GarbeRix.WCF
{
    // The operations that the transport service holds: the shop hands them on.
    public partial class NorneLiaEcomServices
    {
        /// <summary>
        /// Builds a new transport service for every call and hands it this instance's clsDonnee;
        /// nothing else is set on it, so whatever the transport side needs must be reachable
        /// through clsDonnee.
        /// </summary>
        private NorneLiaTransportLogisticServices pvpTransport()
        {
            return new NorneLiaTransportLogisticServices { clsDonnee = clsDonnee };
        }

        public clsEtablissement pvgMajEtablissement(List<clsEtablissement> Objets) { return pvpTransport().pvgMajEtablissement(Objets); }
        public List<clsEtablissement> pvgListeEtablissement(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeEtablissement(Objets); }
        public List<clsEtablissement> pvgListeEtablissementCombo(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeEtablissementCombo(Objets); }
        public clsAntenne pvgMajAntenne(List<clsAntenne> Objets) { return pvpTransport().pvgMajAntenne(Objets); }
        public List<clsAntenne> pvgListeAntenne(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeAntenne(Objets); }
        public List<clsAntenne> pvgListeAntenneCombo(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeAntenneCombo(Objets); }
        public clsExercice pvgMajExercice(List<clsExercice> Objets) { return pvpTransport().pvgMajExercice(Objets); }
        public List<clsExercice> pvgListeExercice(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeExercice(Objets); }
        public List<clsExercice> pvgListeExerciceCombo(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeExerciceCombo(Objets); }
        public clsCinetpay pvgMajCinetpay(List<clsCinetpay> Objets) { return pvpTransport().pvgMajCinetpay(Objets); }
        public List<clsCinetpay> pvgListeCinetpay(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeCinetpay(Objets); }
        public List<clsCinetpay> pvgListeCinetpayCombo(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeCinetpayCombo(Objets); }
        public clsCinetpay_success pvgMajCinetpaySuccess(List<clsCinetpay_success> Objets) { return pvpTransport().pvgMajCinetpaySuccess(Objets); }
        public List<clsCinetpay_success> pvgListeCinetpaySuccess(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeCinetpaySuccess(Objets); }
        public List<clsCinetpay_success> pvgListeCinetpaySuccessCombo(List<clsObjetEnvoiListe> Objets) { return pvpTransport().pvgListeCinetpaySuccessCombo(Objets); }
        /// <summary>
        /// SendEmail returns void, so the caller gets no outcome through this method.
        /// </summary>
        public void SendEmail(string txt_name, string txt_message, string txt_email, string mp, string Template) { pvpTransport().SendEmail(txt_name, txt_message, txt_email, mp, Template); }

        #region Orderpayment
        /// <summary>
        /// Lists order payments with the full loader. Each clsObjetEnvoiListe gives its OE_PARAM to
        /// one query, and the rows of all of them come back in one list.
        /// </summary>
        public List<clsOrderpaymenttable> pvgListeOrderPayment(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsOrderpaymenttable>(clsDonnee, Objets, e => new clsOrderpaymenttableWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsOrderpaymenttable> pvgListeOrderPaymentCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsOrderpaymenttable>(clsDonnee, Objets, e => new clsOrderpaymenttableWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }
        #endregion

        #region Payment
        /// <summary>
        /// A change missing both PaymentID and PaymentTypeID reports PaymentID, because the key is
        /// tested before the mandatory fields. A delete needs only PaymentID, and an add needs only
        /// PaymentTypeID.
        /// </summary>
        public clsPayment pvgMajpayment(List<clsPayment> Objets)
        {
            return clsOperationsGeneriques.pvgMaj<clsPayment, BOJ.clsPayment>(clsDonnee, Objets, "PaymentID", new[] { "PaymentTypeID" },
                (o, e) => new clsPaymentWSBLL().pvgMiseajour(clsDonnee, o, e));
        }

        public List<clsPayment> pvgListepayment(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsPayment>(clsDonnee, Objets, e => new clsPaymentWSBLL().pvgChargerDansDataSet(clsDonnee, e));
        }

        public List<clsPayment> pvgListepaymentCombo(List<clsObjetEnvoiListe> Objets)
        {
            return clsOperationsGeneriques.pvgListe<clsPayment>(clsDonnee, Objets, e => new clsPaymentWSBLL().pvgChargerDansDataSetPourCombo(clsDonnee, e));
        }
        #endregion
    }
}
