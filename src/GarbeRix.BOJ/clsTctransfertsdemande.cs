/*
 * Holds one clsTctransfertsdemande record as auto-properties with no logic. Until a caller assigns
 * them, strings are null, the decimals and NBRECOLOIS are 0, and DATE_SAISIETRANSFERTSDEMANDE is
 * default(DateTime).
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTctransfertsdemande
    {
        public string ADRESSE_DEPART { get; set; }
        public string ADRESSE_LIVRAISON { get; set; }
        public string COMMENTAIRE_SPECIAL { get; set; }
        public DateTime DATE_SAISIETRANSFERTSDEMANDE { get; set; }
        public string EMAILEXPEDITEUR { get; set; }
        /// <summary>
        /// The dimensions, weight and volume are decimal here but strings on the same-named
        /// clsTctransferts properties, so copying between the two needs parsing or formatting.
        /// </summary>
        public decimal HAUTEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_TRANSFERTSDEMANDE { get; set; }
        public decimal LARGEUR { get; set; }
        public decimal LONGUEUR { get; set; }
        public int NBRECOLOIS { get; set; }
        public string NOMPRENOMSDESTINATAIRE { get; set; }
        public string NOMPRENOMSEXPEDITEUR { get; set; }
        public decimal POIDSCOLIS { get; set; }
        public string TELEPHONEDESTINATAIRE { get; set; }
        public string TELEPHONEEXPEDITEUR { get; set; }
        public string TYPEDECOLIS { get; set; }
        /// <summary>
        /// Stored on its own; nothing here computes it from HAUTEUR, LARGEUR and LONGUEUR.
        /// </summary>
        public decimal VOLUMECOLIS { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
