/*
 * Carries one piece type by ID_TYPEPIECE, the field clsTctransporteur also holds.
 */
namespace GarbeRix.DTO
{
    public class clsTctypepiece : clsEntityBase
    {
        public string ID_TYPEPIECE { get; set; }
        public string LIBELLE_TYPEPIECE { get; set; }
    }
}
