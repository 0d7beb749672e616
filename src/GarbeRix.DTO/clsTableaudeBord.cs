/*
 * Carries dashboard totals as strings: sales by day, month, year and overall, plus counts of
 * brands, customers and orders. A caller fills them in; nothing here computes them.
 */
namespace GarbeRix.DTO
{
    public class clsTableaudeBord : clsEntityBase
    {
        public string TOTALANNUALSALES { get; set; }
        public string TOTALBRAND { get; set; }
        public string TOTALCUSTOMER { get; set; }
        public string TOTALDAILYSALES { get; set; }
        public string TOTALDELIVEREDORDERS { get; set; }
        public string TOTALGLOBALSALES { get; set; }
        public string TOTALMONTHLYSALES { get; set; }
        public string TOTALORDERSRECEIVED { get; set; }
    }
}
