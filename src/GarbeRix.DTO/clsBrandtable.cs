/*
 * Holds one brand: id, title, description, image URL and StatusID, all strings, plus the request
 * and result objects from clsEntityBase.
 */
namespace GarbeRix.DTO
{
    public class clsBrandtable : clsEntityBase
    {
        public string BrandDescription { get; set; }
        public string BrandID { get; set; }
        public string BrandTitle { get; set; }
        public string BrandUrlImage { get; set; }
        public string StatusID { get; set; }
    }
}
