/*
 * Builds request objects for tests, where P wraps its parameters in a one-item list whose
 * operation comes from Op with type "0".
 */
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using Xunit;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF.Tests
{
    // The request parts and the success check that the job tests share.
    public static class clsRequetes
    {
        public static clsObjetEnvoi Op(string vppType = "0") => new clsObjetEnvoi { TYPEOPERATION = vppType };

        public static List<clsObjetEnvoiListe> P(params string[] vppParam) =>
            new List<clsObjetEnvoiListe> { new clsObjetEnvoiListe { OE_PARAM = vppParam, clsObjetEnvoi = Op() } };

        public static T Ok<T>(T vppRetour) where T : clsEntityBase
        {
            // Anything but the exact string "TRUE" fails the test with the server's message; on
            // success the entity is returned so a call can be wrapped inline.
            Assert.True(vppRetour.clsResultat.SL_RESULTAT == "TRUE", vppRetour.clsResultat.SL_MESSAGE);
            return vppRetour;
        }
    }
}
