namespace GarbeRix.DTO
{
    public class clsEtablissement : clsEntityBase
    {
    }
}
