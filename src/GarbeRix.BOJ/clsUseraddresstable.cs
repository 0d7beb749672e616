/*
 * Holds one user address: UserID, AddressTypeID, CityID and StatusID as string keys, plus
 * FullAddress, PostalCode and ContactNo. There is no logic, so all values are null until set.
 */
namespace GarbeRix.BOJ
{
    public class clsUseraddresstable
    {
        public string UserAddressID { get; set; }
        public string UserID { get; set; }
        public string AddressTypeID { get; set; }
        public string FullAddress { get; set; }
        public string CityID { get; set; }
        public string PostalCode { get; set; }
        public string ContactNo { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
