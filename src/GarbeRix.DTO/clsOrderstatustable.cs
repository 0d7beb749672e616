/*
 * Pairs OrderStatusID with its title and a StatusID; clsOrderheadertable carries both
 * OrderStatusID and OrderStatusTitle.
 */
namespace GarbeRix.DTO
{
    public class clsOrderstatustable : clsEntityBase
    {
        public string OrderStatusID { get; set; }
        public string OrderStatusTitle { get; set; }
        public string StatusID { get; set; }
    }
}
