/*
 * Pairs CODE_TYPEVEHICULE with its label; clsTctransporteurtypevehicule has the same code
 * property.
 */
namespace GarbeRix.BOJ
{
    public class clsTctypevehicule
    {
        public string CODE_TYPEVEHICULE { get; set; }
        public string LIBELLE_TYPEVEHICULE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
