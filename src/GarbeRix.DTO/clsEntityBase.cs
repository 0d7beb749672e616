/*
 * Gives each derived DTO a clsObjetEnvoi slot and a clsResultat slot, both null until set.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;

namespace GarbeRix.DTO
{
    public class clsEntityBase
    {
        public clsObjetEnvoi clsObjetEnvoi { get; set; }
        public clsResultat clsResultat { get; set; }
    }
}
