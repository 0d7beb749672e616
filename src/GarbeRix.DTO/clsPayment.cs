namespace GarbeRix.DTO
{
    public class clsPayment : clsEntityBase
    {
    }
}
