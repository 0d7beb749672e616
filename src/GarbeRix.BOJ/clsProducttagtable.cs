/*
 * Plain data class of five strings linking a tag to a product.
 */
namespace GarbeRix.BOJ
{
    public class clsProducttagtable
    {
        public string ProductHeaderID { get; set; }
        public string ProductTagID { get; set; }
        public string StatusID { get; set; }
        public string TagID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
