/*
 * Pairs PaymentTypeID with its PaymentType text; clsOrderheadertable repeats both fields.
 */
namespace GarbeRix.DTO
{
    public class clsPaymenttypetable : clsEntityBase
    {
        public string PaymentType { get; set; }
        public string PaymentTypeID { get; set; }
    }
}
