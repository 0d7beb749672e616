/*
 * Pairs SizeTypeID with its SizeType text; no logic.
 */
namespace GarbeRix.DTO
{
    public class clsSizetypetable : clsEntityBase
    {
        public string SizeType { get; set; }
        public string SizeTypeID { get; set; }
    }
}
