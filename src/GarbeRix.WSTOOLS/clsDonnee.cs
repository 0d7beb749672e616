/*
 * Runs every query of the business classes on one SQLite connection and transaction.
 * pvgDemarrerTransaction must come first: it opens the connection, starts the transaction and
 * builds the schema when the database has no tables. pvgTerminerTransaction then commits or rolls
 * back and closes. Queries bind numbered placeholders @0, @1 from the values given. pvgMiseajour
 * builds add, change and delete statements from an object's properties and the table's columns.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace GarbeRix.WSTOOLS
{
    // One SQLite connection and transaction for one service call.
    public class clsDonnee
    {
        public string vogCleCryptage { get; set; }
        public string vogUtilisateur { get; set; }
        /// <summary>
        /// Set by pvgDemarrerTransaction and cleared by pvgTerminerTransaction; every command is
        /// built on these two.
        /// </summary>
        public SqliteConnection vogConnexion { get; private set; }
        public SqliteTransaction vogTransaction { get; private set; }

        public void pvgDemarrerTransaction()
        {
            vogConnexion = new SqliteConnection(ConfigurationManager.ConnectionStrings["NorneLia"].ConnectionString);
            vogConnexion.Open();
            vogTransaction = vogConnexion.BeginTransaction();
            // The table count is read through the transaction that was just started. The embedded
            // Schema.sql script then runs on that same transaction.
            if (pvgValeur("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'") == "0")
                using (var vlFlux = new StreamReader(typeof(clsDonnee).Assembly.GetManifestResourceStream("Schema.sql")))
                    pvgExecuter(vlFlux.ReadToEnd());
        }

        public void pvgTerminerTransaction(bool vppAnnuler)
        {
            // Returns at once when nothing was started, so a second call does nothing.
            if (vogConnexion == null) return;
            if (vogTransaction != null)
            {
                if (vppAnnuler) vogTransaction.Rollback(); else vogTransaction.Commit();
                vogTransaction = null;
            }
            vogConnexion.Close();
            vogConnexion = null;
        }

        // Parameters are @0, @1 ... in the order given; one that is null or not given is an empty string.
        private SqliteCommand pvpCommande(string vppRequete, object[] vppParametres)
        {
            var vlCommande = new SqliteCommand(vppRequete, vogConnexion, vogTransaction);
            // The loop runs while index i is named in the text or still has a value, and \b keeps
            // @1 from matching @10. Values that are not named are skipped, and a named index past
            // the values gets "". With one value and a text naming @0 and @2 but not @1, the loop
            // stops at 1 and @2 is left unbound.
            for (int i = 0; Regex.IsMatch(vppRequete, "@" + i + "\\b") || (vppParametres != null && i < vppParametres.Length); i++)
                if (Regex.IsMatch(vppRequete, "@" + i + "\\b"))
                    vlCommande.Parameters.AddWithValue("@" + i, pvpValeurSql(vppParametres != null && i < vppParametres.Length ? vppParametres[i] : null));
            return vlCommande;
        }

        private static object pvpValeurSql(object vppValeur)
        {
            // Null becomes "", which the callers' "@0 = ''" filters read as no filter.
            if (vppValeur == null) return "";
            // Dates are bound as "yyyy-MM-dd HH:mm:ss" and numbers in invariant form, so 12.5m
            // becomes "12.5" whatever the server culture. Strings pass unchanged.
            if (vppValeur is DateTime) return ((DateTime)vppValeur).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (vppValeur is IFormattable && !(vppValeur is string)) return ((IFormattable)vppValeur).ToString(null, CultureInfo.InvariantCulture);
            return vppValeur;
        }

        public DataSet pvgChargerDansDataSet(string vppRequete, params object[] vppParametres)
        {
            var vlDataSet = new DataSet();
            using (var vlAdaptateur = new SqliteDataAdapter(pvpCommande(vppRequete, vppParametres)))
                vlAdaptateur.Fill(vlDataSet);
            return vlDataSet;
        }

        public int pvgExecuter(string vppRequete, params object[] vppParametres)
        {
            using (var vlCommande = pvpCommande(vppRequete, vppParametres))
                return vlCommande.ExecuteNonQuery();
        }

        public string pvgValeur(string vppRequete, params object[] vppParametres)
        {
            using (var vlCommande = pvpCommande(vppRequete, vppParametres))
                return Convert.ToString(vlCommande.ExecuteScalar(), CultureInfo.InvariantCulture);
        }

        // Adds ("0"), changes ("1") or deletes ("2") the row of vppTable keyed by vppCle from the
        // object's properties that are columns of the table (those left null keep the column's default
        // or value); returns the row's key.
        public string pvgMiseajour(string vppTable, string vppCle, object vppObjet)
        {
            // Property names match column names without regard to case. Properties that are not
            // columns are ignored, and so are indexers.
            var vlColonnes = new HashSet<string>(pvgChargerDansDataSet("PRAGMA table_info(" + vppTable + ")").Tables[0]
                .Rows.Cast<DataRow>().Select(r => r["name"].ToString()), StringComparer.OrdinalIgnoreCase);
            var vlValeurs = vppObjet.GetType().GetProperties()
                .Where(p => vlColonnes.Contains(p.Name) && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name, p => p.GetValue(vppObjet, null), StringComparer.OrdinalIgnoreCase);
            // The object must have a TYPEOPERATION property; its text picks the case below, and
            // null reads as "".
            string vlTypeOperation = Convert.ToString(vppObjet.GetType().GetProperty("TYPEOPERATION").GetValue(vppObjet, null));
            object vlCle;
            // Removing the key keeps it out of any SET list. Without a key property, vlCleTexte is
            // "".
            vlValeurs.TryGetValue(vppCle, out vlCle);
            string vlCleTexte = Convert.ToString(pvpValeurSql(vlCle));
            vlValeurs.Remove(vppCle);

            switch (vlTypeOperation)
            {
                case "0":
                    // A non-empty key is inserted as given; an empty one is left out, and
                    // last_insert_rowid() is returned instead.
                    if (vlCleTexte != "") vlValeurs[vppCle] = vlCle;
                    // Null properties are left out so column defaults apply. Names and values come
                    // from the same list, so Name "A" with Code null gives INSERT INTO T (Name)
                    // VALUES (@0).
                    var vlNoms = vlValeurs.Where(v => v.Value != null).Select(v => v.Key).ToList();
                    pvgExecuter("INSERT INTO " + vppTable + (vlNoms.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", vlNoms) + ") VALUES (" +
                        string.Join(", ", vlNoms.Select((n, i) => "@" + i)) + ")"), vlNoms.Select(n => vlValeurs[n]).ToArray());
                    return vlCleTexte != "" ? vlCleTexte : pvgValeur("SELECT last_insert_rowid()");
                case "1":
                    // @0 is the key and the changed columns take @1 onward. With nothing to change
                    // no statement runs, and the key is still returned.
                    var vlModifies = vlValeurs.Where(v => v.Value != null).Select(v => v.Key).ToList();
                    if (vlModifies.Count > 0)
                        pvgExecuter("UPDATE " + vppTable + " SET " + string.Join(", ", vlModifies.Select((n, i) => n + " = @" + (i + 1))) +
                            " WHERE " + vppCle + " = @0", new[] { vlCle }.Concat(vlModifies.Select(n => vlValeurs[n])).ToArray());
                    return vlCleTexte;
                case "2":
                    pvgExecuter("DELETE FROM " + vppTable + " WHERE " + vppCle + " = @0", vlCle);
                    return vlCleTexte;
                default:
                    throw new Exception("Unknown TYPEOPERATION " + vlTypeOperation);
            }
        }
    }
}
