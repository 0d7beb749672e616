/*
 * Pairs ST_CODESTATUTCLIENT with its label; clsTctransporteur carries the code.
 */
namespace GarbeRix.DTO
{
    public class clsTcstatutclient : clsEntityBase
    {
        public string ST_CODESTATUTCLIENT { get; set; }
        public string ST_LIBELLESTATUTCLIENT { get; set; }
    }
}
