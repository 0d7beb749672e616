/*
 * Carries an OE_PARAM string array beside a clsObjetEnvoi; both start as null.
 */
using GarbeRix.BOJ;

namespace GarbeRix.DTO.Common
{
    public class clsObjetEnvoiListe
    {
        public string[] OE_PARAM { get; set; }
        public clsObjetEnvoi clsObjetEnvoi { get; set; }
    }
}
