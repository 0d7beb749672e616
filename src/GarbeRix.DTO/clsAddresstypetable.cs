/*
 * Pairs AddressTypeID with its AddressType text and inherits the two clsEntityBase properties.
 */
namespace GarbeRix.DTO
{
    public class clsAddresstypetable : clsEntityBase
    {
        public string AddressType { get; set; }
        public string AddressTypeID { get; set; }
    }
}
