/*
 * Checks that work done through clsDonnee is undone when its transaction ends with true and kept
 * when it ends with false. Ajouter inserts a status row and ends the transaction with its failure
 * flag, while Compter counts matching rows in a separate transaction.
 */
using System;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using Xunit;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsStatustable = GarbeRix.BOJ.clsStatustable;

namespace GarbeRix.WCF.Tests
{
    public class clsDonneeTests
    {
        private static int Compter(string vppTitre)
        {
            var vlDonnee = new clsDonnee();
            vlDonnee.pvgDemarrerTransaction();
            // Compter only reads, so ending with false changes nothing.
            try { return int.Parse(vlDonnee.pvgValeur("SELECT COUNT(*) FROM Statustable WHERE StatusTitle = @0", vppTitre)); }
            finally { vlDonnee.pvgTerminerTransaction(false); }
        }

        private static void Ajouter(string vppTitre, bool vppEchec)
        {
            var vlDonnee = new clsDonnee();
            bool vlEchec = true;
            vlDonnee.pvgDemarrerTransaction();
            try
            {
                new clsStatustableWSBLL().pvgMiseajour(vlDonnee, new clsStatustable { StatusTitle = vppTitre, TYPEOPERATION = "0" }, new clsObjetEnvoi());
                // The zero count asserted later depends on this second call throwing.
                if (vppEchec) new clsStatustableWSBLL().pvgMiseajour(vlDonnee, new clsStatustable { TYPEOPERATION = "9" }, new clsObjetEnvoi());
                vlEchec = false;
            }
            catch (Exception) { }
            finally { vlDonnee.pvgTerminerTransaction(vlEchec); }
        }

        [Fact]
        public void FailedCallLeavesNothingAndSucceededCallIsKept()
        {
            // A fresh GUID title keeps rows from other runs out of the counts.
            string vlTitre = Guid.NewGuid().ToString();
            Ajouter(vlTitre, true);
            Assert.Equal(0, Compter(vlTitre));
            Ajouter(vlTitre, false);
            Assert.Equal(1, Compter(vlTitre));
        }
    }
}
