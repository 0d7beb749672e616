namespace GarbeRix.DTO
{
    public class clsExercice : clsEntityBase
    {
    }
}
