/*
 * Pairs ID_TYPEPIECE with its label; clsTctransporteur has a property of the same name.
 */
namespace GarbeRix.BOJ
{
    public class clsTctypepiece
    {
        public string ID_TYPEPIECE { get; set; }
        public string LIBELLE_TYPEPIECE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
