/*
 * An image of a product header: its URL and an integer sequence, the only field in these rows that
 * is not a string.
 */
namespace GarbeRix.DTO
{
    public class clsProductheaderimagetable : clsEntityBase
    {
        public string ProductHeaderID { get; set; }
        public string ProductHeaderImageId { get; set; }
        public int ProductHeaderImageSequence { get; set; }
        public string ProductHeaderImageUrlImage { get; set; }
    }
}
