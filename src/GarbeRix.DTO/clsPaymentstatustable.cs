/*
 * Pairs PaymentStatusID with its PaymentStatus text; no logic.
 */
namespace GarbeRix.DTO
{
    public class clsPaymentstatustable : clsEntityBase
    {
        public string PaymentStatus { get; set; }
        public string PaymentStatusID { get; set; }
    }
}
