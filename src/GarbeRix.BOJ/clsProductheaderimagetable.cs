/*
 * Plain data class for a product image: string keys and address, and an int sequence.
 */
namespace GarbeRix.BOJ
{
    public class clsProductheaderimagetable
    {
        public string ProductHeaderID { get; set; }
        public string ProductHeaderImageId { get; set; }
        /// <summary>
        /// An int that reads 0 when unset; nothing here keeps it unique per product.
        /// </summary>
        public int ProductHeaderImageSequence { get; set; }
        public string ProductHeaderImageUrlImage { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
