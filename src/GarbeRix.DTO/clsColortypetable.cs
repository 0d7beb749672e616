/*
 * Pairs ColorTypeID with its title, ColorCode and StatusID; clsProductdetailtable has a
 * ColorTypeID property.
 */
namespace GarbeRix.DTO
{
    public class clsColortypetable : clsEntityBase
    {
        public string ColorCode { get; set; }
        public string ColorTitle { get; set; }
        public string ColorTypeID { get; set; }
        public string StatusID { get; set; }
    }
}
