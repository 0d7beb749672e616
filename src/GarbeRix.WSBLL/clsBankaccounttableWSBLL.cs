/*
 * Writes Bankaccounttable rows keyed by BankAccountID, and reads them through clsDonnee for full
 * lists and combos.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsBankaccounttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsBankaccounttable clsBankaccounttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Bankaccounttable", "BankAccountID", clsBankaccounttable);
        }

        // OE_PARAM: [0] BankAccountID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // OE_PARAM selects a single account. The status, creating user and payment type come
            // back as ids, not joined labels.
            return clsDonnee.pvgChargerDansDataSet("SELECT BankAccountID, BankName, AccountTitle, AccountNo, IBANNo, StatusID, CreatedBy_UserID, PaymentTypeID FROM Bankaccounttable WHERE (@0 = '' OR BankAccountID = @0) ORDER BY BankAccountID",
                clsObjetEnvoi.OE_PARAM);
        }

        /// <summary>
        /// The combo ignores OE_PARAM and lists every account, sorted by bank name.
        /// </summary>
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT BankAccountID, BankName FROM Bankaccounttable ORDER BY BankName");
        }
    }
}
