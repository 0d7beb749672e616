/*
 * Holds three string result fields. The nested enum numbers its values SUCCESS 0, GNE0001 1 and
 * GNE0280 2.
 */
namespace GarbeRix.DTO.Common
{
    public class clsResultat
    {
        public enum enumResultatCode { SUCCESS, GNE0001, GNE0280 }

        public string SL_CODEMESSAGE { get; set; }
        public string SL_RESULTAT { get; set; }
        public string SL_MESSAGE { get; set; }
    }
}
