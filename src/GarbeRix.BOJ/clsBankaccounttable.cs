/*
 * Plain data class for a bank account record: nine string properties, with no defaults or
 * validation.
 */
namespace GarbeRix.BOJ
{
    public class clsBankaccounttable
    {
        public string AccountNo { get; set; }
        public string AccountTitle { get; set; }
        public string BankAccountID { get; set; }
        public string BankName { get; set; }
        public string CreatedBy_UserID { get; set; }
        /// <summary>
        /// Held as free text; nothing here checks its format or length.
        /// </summary>
        public string IBANNo { get; set; }
        public string PaymentTypeID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
