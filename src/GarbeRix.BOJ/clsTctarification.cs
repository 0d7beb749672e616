/*
 * Plain data class for a price between two communes for a delivery mode: string keys and one
 * double amount.
 */
namespace GarbeRix.BOJ
{
    public class clsTctarification
    {
        public string ID_COMMUNEARRIVEE { get; set; }
        public string ID_COMMUNEDEPART { get; set; }
        public string ID_MODELIVRAISON { get; set; }
        public string ID_TARIFICATION { get; set; }
        /// <summary>
        /// A double that reads 0 when unset.
        /// </summary>
        public double MONTANT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
