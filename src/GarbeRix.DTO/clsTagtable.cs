/*
 * A tag: nothing but a key and a title, both strings.
 */
namespace GarbeRix.DTO
{
    public class clsTagtable : clsEntityBase
    {
        public string TagID { get; set; }
        public string TagTitle { get; set; }
    }
}
