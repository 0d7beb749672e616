/*
 * Plain data class of six string properties, the image address among them; unset values are null.
 */
namespace GarbeRix.BOJ
{
    public class clsBrandtable
    {
        public string BrandDescription { get; set; }
        public string BrandID { get; set; }
        public string BrandTitle { get; set; }
        public string BrandUrlImage { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
