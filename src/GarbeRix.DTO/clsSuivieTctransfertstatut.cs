/*
 * Holds a status code and its label. ST_NUMEROORDRE is text, so a text sort puts "10" before "2".
 */
namespace GarbeRix.DTO
{
    public class clsSuivieTctransfertstatut : clsEntityBase
    {
        public string ST_CODESTATUTSUIVIETRANSFERT { get; set; }
        public string ST_LIBELLESTATUTSUIVIETRANSFERT { get; set; }
        public string ST_NUMEROORDRE { get; set; }
    }
}
