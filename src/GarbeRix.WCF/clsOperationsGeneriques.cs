/*
 * Lists rows and writes entities of any DTO type by reflection, so each service method only names
 * its key, its mandatory fields and its WSBLL call. Both entry points first load the clsDonnee
 * settings and the fr-FR culture, then check every item. The whole batch then runs in one
 * clsDonnee transaction, and pvgTerminerTransaction is told whether the batch failed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    // The Maj and Liste operations of the entities that no service file writes out, with the checks,
    // transaction and answers of the files around them; DTO, BOJ and DataRow values are matched by name.
    internal static class clsOperationsGeneriques
    {
        /// <summary>
        /// Every answer, whether a good row or an error, starts as a new T carrying only this
        /// clsResultat.
        /// </summary>
        private static T pvpResultat<T>(string vppResultat, string vppCode, string vppMessage) where T : clsEntityBase, new()
        {
            return new T { clsResultat = new clsResultat { SL_RESULTAT = vppResultat, SL_CODEMESSAGE = vppCode, SL_MESSAGE = vppMessage } };
        }

        /// <summary>
        /// The fr-FR culture set on the thread governs double.Parse in pvgMaj and the ToString of
        /// row values in pvgListe, so 12.5 read from a row comes out as "12,5".
        /// </summary>
        private static void pvpInitialiser(clsDonnee clsDonnee)
        {
            clsDonnee.vogCleCryptage = ConfigurationManager.AppSettings["OE_D"];
            clsDonnee.vogUtilisateur = ConfigurationManager.AppSettings["OE_X"];
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        }

        public static List<T> pvgListe<T>(clsDonnee clsDonnee, List<clsObjetEnvoiListe> Objets, Func<clsObjetEnvoi, DataSet> vppCharger) where T : clsEntityBase, new()
        {
            pvpInitialiser(clsDonnee);
            var vlListe = new List<T>();
            foreach (var item in Objets)
            {
                // All items are checked before the transaction starts; one bad item answers a
                // single GNE0001 entry and loads nothing.
                if (item.clsObjetEnvoi == null) return new List<T> { pvpResultat<T>("FALSE", "GNE0001", "Mandatory input !!! clsObjetEnvoi") };
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION)) return new List<T> { pvpResultat<T>("FALSE", "GNE0001", "Mandatory input !!! TYPEOPERATION") };
            }
            bool vlEchec = true;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    // Only OE_PARAM reaches the loader; TYPEOPERATION is checked above but not
                    // passed on.
                    DataTable vlTable = vppCharger(new clsObjetEnvoi { OE_PARAM = item.OE_PARAM }).Tables[0];
                    foreach (DataRow dr in vlTable.Rows)
                    {
                        T vlLigne = pvpResultat<T>("TRUE", "SUCCESS", "Operation successfully completed !!!");
                        // Fills only string properties named like a column. A DBNull value becomes
                        // an empty string, and columns without a matching property are dropped.
                        foreach (var vlPropriete in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && vlTable.Columns.Contains(p.Name)))
                            vlPropriete.SetValue(vlLigne, dr[vlPropriete.Name].ToString(), null);
                        vlListe.Add(vlLigne);
                    }
                    // Two items finding 3 rows and none give a list of 4 entries, the last one
                    // GNE0280.
                    if (vlTable.Rows.Count == 0) vlListe.Add(pvpResultat<T>("FALSE", "GNE0280", "No items found !!!"));
                }
                vlEchec = false;
            }
            catch (Exception ex)
            {
                // Rows already added stay ahead of this entry, whose code is null, so callers must
                // check each entry's clsResultat.
                vlListe.Add(pvpResultat<T>("FALSE", null, ex.Message));
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(vlEchec);
            }
            return vlListe;
        }

        // vppCle is required to change ("1") or delete ("2"), vppObligatoires to add ("0") or change ("1").
        public static T pvgMaj<T, B>(clsDonnee clsDonnee, List<T> Objets, string vppCle, string[] vppObligatoires, Func<B, clsObjetEnvoi, string> vppMiseajour)
            where T : clsEntityBase, new() where B : new()
        {
            pvpInitialiser(clsDonnee);
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null) return pvpResultat<T>("FALSE", "GNE0001", "Mandatory input !!! clsObjetEnvoi");
                string vlType = item.clsObjetEnvoi.TYPEOPERATION;
                if (String.IsNullOrEmpty(vlType)) return pvpResultat<T>("FALSE", "GNE0001", "Mandatory input !!! TYPEOPERATION");
                // Any other type checks nothing, and the first empty name wins. For example,
                // pvgMajExercice with "0" and an empty EX_DATEFIN answers "Mandatory input !!!
                // EX_DATEFIN".
                string vlManquant = (vlType == "1" || vlType == "2" ? new[] { vppCle } : new string[0])
                    .Concat(vlType == "0" || vlType == "1" ? vppObligatoires : new string[0])
                    .FirstOrDefault(n => String.IsNullOrEmpty((string)typeof(T).GetProperty(n).GetValue(item, null)));
                if (vlManquant != null) return pvpResultat<T>("FALSE", "GNE0001", "Mandatory input !!! " + vlManquant);
            }
            bool vlEchec = true;
            // This is replaced only by an exception. The writer's string result is discarded, so
            // the answer never carries a key the writer produced.
            T vlRetour = pvpResultat<T>("TRUE", "SUCCESS", "Operation successfully completed !!!");
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    B vlObjet = new B();
                    // Copies by name only B's string and double? properties. An empty text gives a
                    // null double?, "12,5" gives 12.5, and B fields with no same-named T property
                    // keep their default.
                    foreach (var vlPropriete in typeof(B).GetProperties().Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(double?)))
                    {
                        var vlSource = typeof(T).GetProperty(vlPropriete.Name);
                        if (vlSource == null) continue;
                        var vlValeur = (string)vlSource.GetValue(item, null);
                        // Amounts are parsed in the services' culture before they are stored, as the service files do.
                        vlPropriete.SetValue(vlObjet, vlPropriete.PropertyType == typeof(string) ? vlValeur : String.IsNullOrEmpty(vlValeur) ? null : (object)double.Parse(vlValeur), null);
                    }
                    // Writers that branch on TYPEOPERATION, such as clsAntenneWSBLL, read it from
                    // this B object, so it is set before the call.
                    typeof(B).GetProperty("TYPEOPERATION").SetValue(vlObjet, item.clsObjetEnvoi.TYPEOPERATION, null);
                    vppMiseajour(vlObjet, new clsObjetEnvoi());
                }
                vlEchec = false;
            }
            catch (Exception ex)
            {
                // Items written before the failure shared the transaction, which ends with vlEchec
                // still true.
                vlRetour = pvpResultat<T>("FALSE", null, ex.Message);
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(vlEchec);
            }
            return vlRetour;
        }
    }
}
