namespace GarbeRix.DTO
{
    public class clsAntenne : clsEntityBase
    {
    }
}
