namespace GarbeRix.DTO
{
    public class clsProductheaderimagetable : clsEntityBase
    {
        public string ProductHeaderID { get; set; }
        public string ProductHeaderImageId { get; set; }
        public string ProductHeaderImageSequence { get; set; }
        public string ProductHeaderImageUrlImage { get; set; }
    }
}
